/*
 * Lists design choices for alignment, button and selection drawing, position and text effects;
 * members take implicit values from 0, so each enum's first member is its default.
 */
namespace Elrorio.Windows.Tools.ObteLor.Controls.Design {
    public enum AlignmentType {
        Left,
        Center,
        Right
    }

    public enum ButtonRenderStyle {
        Flat,
        Rounded
    }

    public enum PositionType {
        Top,
        Bottom
    }

    public enum SelectionRenderStyle {
        Standard,
        Flat,
        Rounded,
        Bar
    }

    public enum TextRenderStyle {
        Standard,
        StandardBold,
        Outlined,
        OutlinedBold,
        Embossed,
        EmbossedBold,
        Engraved,
        EngravedBold
    }
}
