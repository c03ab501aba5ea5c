/*
 * Holds one complete set of appearance settings for the custom controls (font, text render styles,
 * colours, gradient angles and border widths) and provides the GDI+ routines that paint tabs,
 * styled text, selection highlights and placeholder text. Every setting except Name is a property
 * whose setter stores the value and then raises PropertyChanged, so an editor or control bound to
 * the theme can redraw after any change. The parameterless constructor assigns the defaults, and
 * XmlSerializer relies on it too: SaveTheme writes the public properties as XML and OpenTheme
 * reads them into a fresh instance, with colour properties tagged to go through XmlColor and the
 * font through XmlFont. Clone produces an independent copy. The drawing methods mostly take their
 * colours and styles as arguments, but both DrawStyledText overloads swap in the family of this
 * theme's ControlFont, and the rounded selection reads its colours from CurrentTheme.Theme.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
using Elrorio.Windows.Tools.ObteLor.Controls;
using Elrorio.Windows.Tools.ObteLor.Objects;

namespace Elrorio.Windows.Tools.ObteLor.Controls.Design
{
/// <summary>
/// Theme object meant for editing in a property grid and for storage as XML. The Category
/// attributes group the settings in the grid, DefaultProperty makes Name the property a
/// PropertyGrid selects first, and each XmlElement(typeof(XmlColor)) tag names the type
/// XmlSerializer uses for that Color element. The drawing helpers at the end read _controlFont, so
/// ControlFont must be set before any of them run; the constructor does this for new and
/// deserialized instances alike.
/// </summary>
[Serializable]
[DefaultProperty("Name")]
public class WelretecTheme : INotifyPropertyChanged
{
/// <summary>
/// Raised by every setter except Name's, and once more at the end of the constructor. Every raise
/// passes identical arguments, so a handler learns only that the theme changed, not which setting,
/// and has to re-read whatever it shows. Clone clears this on the copy, so the copy never calls the
/// original's subscribers.
/// </summary>
public event PropertyChangedEventHandler PropertyChanged;

/// <summary>
/// The field initializer value lasts only until the constructor body runs and replaces it with
/// "Default Theme"; after OpenTheme it holds whatever name was saved.
/// </summary>
private string _name = "New Theme";
/// <summary>
/// The tab character at the start of the category name sorts before any letter, so in an
/// alphabetically ordered grid this category appears above Control, Button and the others. Every
/// member meant to share the category must use the same string, tab included.
/// </summary>
[Category("\tTheme")]
public string Name {
            get {
                return _name;
            }
            // Assigning Name raises no PropertyChanged, so anything that displays the name must
            // refresh on its own after a rename.
            set {
                _name = value;
            }
        }
/// <summary>
/// The serialized form of the theme font. Browsable(false) hides it from the grid, where the Font
/// property below stands in for it. Because Font is XmlIgnore, this is the only font data written
/// to or read from XML.
/// </summary>
[Browsable(false), Category("\tTheme"), XmlElement(typeof(ObteLor.Objects.XmlFont))]
public XmlFont ControlFont {
            get {
                return _controlFont;
            }
            set {
                // Replacing the holder changes the font object that Font and both DrawStyledText
                // overloads read. A null holder makes those reads throw a NullReferenceException.
                _controlFont = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Null until the constructor assigns ControlFont, which it does before any other setting.
        /// </summary>
        private XmlFont _controlFont = default;
/// <summary>
/// Grid-facing view of the same font, with no field of its own. Both the getter and the setter go
/// straight to the Font inside _controlFont, so the holder must exist before either is used.
/// </summary>
[Category("\tTheme"), XmlIgnore]
public Font Font {
            get {
                return _controlFont.Font;
            }
            set {
                // Mutates the existing holder instead of replacing it. This is why Clone gives the
                // copy a holder of its own; if two themes shared one, setting Font on either would
                // change both.
                _controlFont.Font = value;
                OnPropertyChanged();
            }
        }
/// <summary>
/// Smoothing mode stored with the theme, AntiAlias by default. DrawSelectionRounded does not read
/// it; that method sets AntiAlias on the Graphics directly before drawing its border.
/// </summary>
[Category("Control")]
public SmoothingMode ControlSmoothing {
            get {
                return _controlSmoothing;
            }
            set {
                _controlSmoothing = value;
                OnPropertyChanged();
            }
        }
        private SmoothingMode _controlSmoothing = default;
/// <summary>
/// Checker colour, with the cell size in the two properties below. The constructor picks an opaque
/// grey of 191,191,191 and a width and height of 8. Widths are plain ints with no range check.
/// </summary>
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlCheckerColor {
            get {
                return _controlCheckerColor;
            }
            set {
                _controlCheckerColor = value;
                OnPropertyChanged();
            }
        }
        private Color _controlCheckerColor = default;
[Category("Control")]
public int ControlCheckerBoardWidth {
            get {
                return _controlCheckerBoardWidth;
            }
            set {
                _controlCheckerBoardWidth = value;
                OnPropertyChanged();
            }
        }
        private int _controlCheckerBoardWidth = default;
[Category("Control")]
public int ControlCheckerBoardHeight {
            get {
                return _controlCheckerBoardHeight;
            }
            set {
                _controlCheckerBoardHeight = value;
                OnPropertyChanged();
            }
        }
        private int _controlCheckerBoardHeight = default;
/// <summary>
/// Defaults to 8. DrawSelectionRounded does not use it; its corners come from a fixed local value
/// of 4.
/// </summary>
[Category("Control")]
public int ControlCornerRadius {
            get {
                return _controlCornerRadius;
            }
            set {
                _controlCornerRadius = value;
                OnPropertyChanged();
            }
        }
        private int _controlCornerRadius = default;
/// <summary>
/// DrawSelection dispatches on values of this enum. The constructor's default is Bar, which paints
/// a gradient with a gloss layer and two outlines.
/// </summary>
[Category("Control")]
public SelectionRenderStyle ControlSelectionStyle {
            get {
                return _controlSelectionStyle;
            }
            set {
                _controlSelectionStyle = value;
                OnPropertyChanged();
            }
        }
        private SelectionRenderStyle _controlSelectionStyle = default;
/// <summary>
/// Style and colours for the text of selected items. The defaults are EngravedBold with white text
/// and black as the second colour, so DrawStyledText places the black pass one unit above the white
/// one.
/// </summary>
[Category("Control")]
public TextRenderStyle ControlSelectionTextStyle {
            get {
                return _controlSelectionTextStyle;
            }
            set {
                _controlSelectionTextStyle = value;
                OnPropertyChanged();
            }
        }
        private TextRenderStyle _controlSelectionTextStyle = default;
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlSelectionTextForeColor {
            get {
                return _controlSelectionTextForeColor;
            }
            set {
                _controlSelectionTextForeColor = value;
                OnPropertyChanged();
            }
        }
        private Color _controlSelectionTextForeColor = default;
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlSelectionTextBackColor {
            get {
                return _controlSelectionTextBackColor;
            }
            set {
                _controlSelectionTextBackColor = value;
                OnPropertyChanged();
            }
        }
        private Color _controlSelectionTextBackColor = default;
/// <summary>
/// This colour, ControlSelectionBackColor and ControlSelectionBorderColor are what
/// DrawSelectionRounded reads from CurrentTheme.Theme, as highlight, fill and border in that order.
/// The default is white at alpha 80 of 255.
/// </summary>
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlSelectionForeColor {
            get {
                return _controlSelectionForeColor;
            }
            set {
                _controlSelectionForeColor = value;
                OnPropertyChanged();
            }
        }
        private Color _controlSelectionForeColor = default;
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlSelectionBackColor {
            get {
                return _controlSelectionBackColor;
            }
            set {
                _controlSelectionBackColor = value;
                OnPropertyChanged();
            }
        }
        private Color _controlSelectionBackColor = default;
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlSelectionBorderColor {
            get {
                return _controlSelectionBorderColor;
            }
            set {
                _controlSelectionBorderColor = value;
                OnPropertyChanged();
            }
        }
        private Color _controlSelectionBorderColor = default;
[Category("Control")]
public TextRenderStyle ControlTextStyle {
            get {
                return _controlTextStyle;
            }
            set {
                _controlTextStyle = value;
                OnPropertyChanged();
            }
        }
        private TextRenderStyle _controlTextStyle = default;
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlTextForeColorEnabled {
            get {
                return _controlTextForeColorEnabled;
            }
            set {
                _controlTextForeColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _controlTextForeColorEnabled = default;
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlTextForeColorDisabled {
            get {
                return _controlTextForeColorDisabled;
            }
            set {
                _controlTextForeColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _controlTextForeColorDisabled = default;
/// <summary>
/// The constructor assigns neither this property nor its Disabled partner, so both stay Color.Empty
/// unless set later or loaded from XML.
/// </summary>
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlTextBackColorEnabled {
            get {
                return _controlTextBackColorEnabled;
            }
            set {
                _controlTextBackColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _controlTextBackColorEnabled = default;
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlTextBackColorDisabled {
            get {
                return _controlTextBackColorDisabled;
            }
            set {
                _controlTextBackColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _controlTextBackColorDisabled = default;
/// <summary>
/// Four row fills, chosen by odd or even row and by enabled or disabled state. By default only the
/// enabled even row differs: it uses the Window colour, while the other three use Control.
/// </summary>
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlRowBackColorOddEnabled {
            get {
                return _controlRowBackColorOddEnabled;
            }
            set {
                _controlRowBackColorOddEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _controlRowBackColorOddEnabled = default;
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlRowBackColorEvenEnabled {
            get {
                return _controlRowBackColorEvenEnabled;
            }
            set {
                _controlRowBackColorEvenEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _controlRowBackColorEvenEnabled = default;
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlRowBackColorOddDisabled {
            get {
                return _controlRowBackColorOddDisabled;
            }
            set {
                _controlRowBackColorOddDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _controlRowBackColorOddDisabled = default;
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlRowBackColorEvenDisabled {
            get {
                return _controlRowBackColorEvenDisabled;
            }
            set {
                _controlRowBackColorEvenDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _controlRowBackColorEvenDisabled = default;
/// <summary>
/// Backed by _controlBoxBorderStyle; the property name and the field name differ, so search for
/// both when renaming. Defaults to Solid.
/// </summary>
[Category("Control")]
public DashStyle ControlBorderStyle {
            get {
                return _controlBoxBorderStyle;
            }
            set {
                _controlBoxBorderStyle = value;
                OnPropertyChanged();
            }
        }
        private DashStyle _controlBoxBorderStyle = default;
/// <summary>
/// Both states start from VisualStyleInformation.TextControlBorder, the text-box border colour of
/// the active visual style. The value is copied into the field when the theme is built, so a later
/// change of visual style does not update it.
/// </summary>
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlBorderColorEnabled {
            get {
                return _controlBorderColorEnabled;
            }
            set {
                _controlBorderColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _controlBorderColorEnabled = default;
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlBorderColorDisabled {
            get {
                return _controlBorderColorDisabled;
            }
            set {
                _controlBorderColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _controlBorderColorDisabled = default;
/// <summary>
/// Inner and outer ring colours, paired with the width properties below. The defaults are the
/// Window colour for the inner ring and Gray at alpha 30 of 255, about 12 percent opaque, for the
/// outer ring.
/// </summary>
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlBorderInnerColor {
            get {
                return _controlBorderInnerColor;
            }
            set {
                _controlBorderInnerColor = value;
                OnPropertyChanged();
            }
        }
        private Color _controlBorderInnerColor = default;
[Category("Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ControlBorderOuterColor {
            get {
                return _controlBorderOuterColor;
            }
            set {
                _controlBorderOuterColor = value;
                OnPropertyChanged();
            }
        }
        private Color _controlBorderOuterColor = default;
/// <summary>
/// Border widths default to 1 for the main and inner borders and 5 for the outer one. They are
/// plain ints with no range check, so zero or negative values are stored as given.
/// </summary>
[Category("Control")]
public int ControlBorderWidth {
            get {
                return _controlBorderWidth;
            }
            set {
                _controlBorderWidth = value;
                OnPropertyChanged();
            }
        }
        private int _controlBorderWidth = default;
[Category("Control")]
public int ControlBorderInnerWidth {
            get {
                return _controlBorderInnerWidth;
            }
            set {
                _controlBorderInnerWidth = value;
                OnPropertyChanged();
            }
        }
        private int _controlBorderInnerWidth = default;
[Category("Control")]
public int ControlBorderOuterWidth {
            get {
                return _controlBorderOuterWidth;
            }
            set {
                _controlBorderOuterWidth = value;
                OnPropertyChanged();
            }
        }
        private int _controlBorderOuterWidth = default;
/// <summary>
/// Button settings start with EmbossedBold text and the Rounded render style.
/// </summary>
[Category("Button")]
public TextRenderStyle ButtonTextStyle {
            get {
                return _buttonTextStyle;
            }
            set {
                _buttonTextStyle = value;
                OnPropertyChanged();
            }
        }
        private TextRenderStyle _buttonTextStyle = default;
[Category("Button")]
public ButtonRenderStyle ButtonStyle {
            get {
                return _buttonStyle;
            }
            set {
                _buttonStyle = value;
                OnPropertyChanged();
            }
        }
        private ButtonRenderStyle _buttonStyle = default;
/// <summary>
/// The focus colour, every border colour and the hover and focused fore and back colours all
/// default to ProfessionalColors.ButtonSelectedHighlight, so these states look alike until a theme
/// sets them apart. The pressed fore and back colours use ButtonPressedGradientEnd, while the
/// pressed border keeps ButtonSelectedHighlight.
/// </summary>
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonFocusColor {
            get {
                return _buttonFocusColor;
            }
            set {
                _buttonFocusColor = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonFocusColor = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonBorderColor {
            get {
                return _buttonBorderColor;
            }
            set {
                _buttonBorderColor = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonBorderColor = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonBorderColorPressed {
            get {
                return _buttonBorderColorPressed;
            }
            set {
                _buttonBorderColorPressed = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonBorderColorPressed = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonBorderColorHover {
            get {
                return _buttonBorderColorHover;
            }
            set {
                _buttonBorderColorHover = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonBorderColorHover = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonForeColorHover {
            get {
                return _buttonForeColorHover;
            }
            set {
                _buttonForeColorHover = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonForeColorHover = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonBackColorHover {
            get {
                return _buttonBackColorHover;
            }
            set {
                _buttonBackColorHover = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonBackColorHover = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonForeColorPressed {
            get {
                return _buttonForeColorPressed;
            }
            set {
                _buttonForeColorPressed = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonForeColorPressed = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonBackColorPressed {
            get {
                return _buttonBackColorPressed;
            }
            set {
                _buttonBackColorPressed = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonBackColorPressed = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonForeColorFocused {
            get {
                return _buttonForeColorFocused;
            }
            set {
                _buttonForeColorFocused = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonForeColorFocused = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonBackColorFocused {
            get {
                return _buttonBackColorFocused;
            }
            set {
                _buttonBackColorFocused = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonBackColorFocused = default;
/// <summary>
/// The plain enabled and disabled pairs share their defaults, Window for fore and Control for back,
/// so the two states look the same until one is changed.
/// </summary>
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonForeColorEnabled {
            get {
                return _buttonForeColorEnabled;
            }
            set {
                _buttonForeColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonForeColorEnabled = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonBackColorEnabled {
            get {
                return _buttonBackColorEnabled;
            }
            set {
                _buttonBackColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonBackColorEnabled = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonForeColorDisabled {
            get {
                return _buttonForeColorDisabled;
            }
            set {
                _buttonForeColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonForeColorDisabled = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonBackColorDisabled {
            get {
                return _buttonBackColorDisabled;
            }
            set {
                _buttonBackColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonBackColorDisabled = default;
/// <summary>
/// Caption colours: ControlText when enabled and ControlDark when disabled, each paired with white
/// as the second colour.
/// </summary>
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonTextForeColorEnabled {
            get {
                return _buttonTextForeColorEnabled;
            }
            set {
                _buttonTextForeColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonTextForeColorEnabled = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonTextForeColorDisabled {
            get {
                return _buttonTextForeColorDisabled;
            }
            set {
                _buttonTextForeColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonTextForeColorDisabled = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonTextBackColorEnabled {
            get {
                return _buttonTextBackColorEnabled;
            }
            set {
                _buttonTextBackColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonTextBackColorEnabled = default;
[Category("Button"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ButtonTextBackColorDisabled {
            get {
                return _buttonTextBackColorDisabled;
            }
            set {
                _buttonTextBackColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _buttonTextBackColorDisabled = default;
/// <summary>
/// Combo box fill per state, plus a Start/End gradient pair per state sharing one angle. This angle
/// defaults to 0, while every group box, panel and tab control angle defaults to 90.
/// </summary>
[Category("Combo Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ComboBoxBackColorEnabled {
            get {
                return _comboBoxBackColorEnabled;
            }
            set {
                _comboBoxBackColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _comboBoxBackColorEnabled = default;
[Category("Combo Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ComboBoxBackColorDisabled {
            get {
                return _comboBoxBackColorDisabled;
            }
            set {
                _comboBoxBackColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _comboBoxBackColorDisabled = default;
[Category("Combo Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ComboBoxImageBackColorStartEnabled {
            get {
                return _comboBoxImageBackColorStartEnabled;
            }
            set {
                _comboBoxImageBackColorStartEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _comboBoxImageBackColorStartEnabled = default;
[Category("Combo Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ComboBoxImageBackColorEndEnabled {
            get {
                return _comboBoxImageBackColorEndEnabled;
            }
            set {
                _comboBoxImageBackColorEndEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _comboBoxImageBackColorEndEnabled = default;
[Category("Combo Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ComboBoxImageBackColorStartDisabled {
            get {
                return _comboBoxImageBackColorStartDisabled;
            }
            set {
                _comboBoxImageBackColorStartDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _comboBoxImageBackColorStartDisabled = default;
[Category("Combo Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ComboBoxImageBackColorEndDisabled {
            get {
                return _comboBoxImageBackColorEndDisabled;
            }
            set {
                _comboBoxImageBackColorEndDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _comboBoxImageBackColorEndDisabled = default;
/// <summary>
/// A float with no normalisation: negative values and values over 360 are stored as given.
/// </summary>
[Category("Combo Box")]
public float ComboBoxImageBackColorAngle {
            get {
                return _comboBoxImageBackColorAngle;
            }
            set {
                _comboBoxImageBackColorAngle = value;
                OnPropertyChanged();
            }
        }
        private float _comboBoxImageBackColorAngle = default;
/// <summary>
/// Group box body text defaults to EmbossedBold, black over WhiteSmoke when enabled and ControlDark
/// over WhiteSmoke when disabled.
/// </summary>
[Category("Group Box")]
public TextRenderStyle GroupBoxTextStyle {
            get {
                return _groupBoxTextStyle;
            }
            set {
                _groupBoxTextStyle = value;
                OnPropertyChanged();
            }
        }
        private TextRenderStyle _groupBoxTextStyle = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxTextForeColorEnabled {
            get {
                return _groupBoxTextForeColorEnabled;
            }
            set {
                _groupBoxTextForeColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxTextForeColorEnabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxTextBackColorEnabled {
            get {
                return _groupBoxTextBackColorEnabled;
            }
            set {
                _groupBoxTextBackColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxTextBackColorEnabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxTextForeColorDisabled {
            get {
                return _groupBoxTextForeColorDisabled;
            }
            set {
                _groupBoxTextForeColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxTextForeColorDisabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxTextBackColorDisabled {
            get {
                return _groupBoxTextBackColorDisabled;
            }
            set {
                _groupBoxTextBackColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxTextBackColorDisabled = default;
/// <summary>
/// Defaults to Top.
/// </summary>
[Category("Group Box")]
public PositionType GroupBoxHeaderPosition {
            get {
                return _groupBoxHeaderPosition;
            }
            set {
                _groupBoxHeaderPosition = value;
                OnPropertyChanged();
            }
        }
        private PositionType _groupBoxHeaderPosition = default;
[Category("Group Box")]
public TextRenderStyle GroupBoxHeaderTextStyle {
            get {
                return _groupBoxHeaderTextStyle;
            }
            set {
                _groupBoxHeaderTextStyle = value;
                OnPropertyChanged();
            }
        }
        private TextRenderStyle _groupBoxHeaderTextStyle = default;
/// <summary>
/// Defaults to Left.
/// </summary>
[Category("Group Box")]
public AlignmentType GroupBoxHeaderTextAlignment {
            get {
                return _groupBoxHeaderTextAlignment;
            }
            set {
                _groupBoxHeaderTextAlignment = value;
                OnPropertyChanged();
            }
        }
        private AlignmentType _groupBoxHeaderTextAlignment = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxHeaderTextForeColorEnabled {
            get {
                return _groupBoxHeaderTextForeColorEnabled;
            }
            set {
                _groupBoxHeaderTextForeColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxHeaderTextForeColorEnabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxHeaderTextBackColorEnabled {
            get {
                return _groupBoxHeaderTextBackColorEnabled;
            }
            set {
                _groupBoxHeaderTextBackColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxHeaderTextBackColorEnabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxHeaderTextForeColorDisabled {
            get {
                return _groupBoxHeaderTextForeColorDisabled;
            }
            set {
                _groupBoxHeaderTextForeColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxHeaderTextForeColorDisabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxHeaderTextBackColorDisabled {
            get {
                return _groupBoxHeaderTextBackColorDisabled;
            }
            set {
                _groupBoxHeaderTextBackColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxHeaderTextBackColorDisabled = default;
/// <summary>
/// Header gradient: ControlLight to LightGray when enabled, and ControlLight for both stops when
/// disabled, so the disabled header is flat. The header angle defaults to 90.
/// </summary>
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxHeaderBackColorBeginEnabled {
            get {
                return _groupBoxHeaderBackColorBeginEnabled;
            }
            set {
                _groupBoxHeaderBackColorBeginEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxHeaderBackColorBeginEnabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxHeaderBackColorEndEnabled {
            get {
                return _groupBoxHeaderBackColorEndEnabled;
            }
            set {
                _groupBoxHeaderBackColorEndEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxHeaderBackColorEndEnabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxHeaderBackColorBeginDisabled {
            get {
                return _groupBoxHeaderBackColorBeginDisabled;
            }
            set {
                _groupBoxHeaderBackColorBeginDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxHeaderBackColorBeginDisabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxHeaderBackColorEndDisabled {
            get {
                return _groupBoxHeaderBackColorEndDisabled;
            }
            set {
                _groupBoxHeaderBackColorEndDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxHeaderBackColorEndDisabled = default;
[Category("Group Box")]
public float GroupBoxHeaderBackColorAngle {
            get {
                return _groupBoxHeaderBackColorAngle;
            }
            set {
                _groupBoxHeaderBackColorAngle = value;
                OnPropertyChanged();
            }
        }
        private float _groupBoxHeaderBackColorAngle = default;
/// <summary>
/// Body gradient: ControlLight to Control when enabled, and Control for both stops when disabled.
/// </summary>
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxBackColorBeginEnabled {
            get {
                return _groupBoxBackColorBeginEnabled;
            }
            set {
                _groupBoxBackColorBeginEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxBackColorBeginEnabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxBackColorEndEnabled {
            get {
                return _groupBoxBackColorEndEnabled;
            }
            set {
                _groupBoxBackColorEndEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxBackColorEndEnabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxBackColorBeginDisabled {
            get {
                return _groupBoxBackColorBeginDisabled;
            }
            set {
                _groupBoxBackColorBeginDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxBackColorBeginDisabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxBackColorEndDisabled {
            get {
                return _groupBoxBackColorEndDisabled;
            }
            set {
                _groupBoxBackColorEndDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxBackColorEndDisabled = default;
[Category("Group Box")]
public float GroupBoxBackColorAngle {
            get {
                return _groupBoxBackColorAngle;
            }
            set {
                _groupBoxBackColorAngle = value;
                OnPropertyChanged();
            }
        }
        private float _groupBoxBackColorAngle = default;
/// <summary>
/// Status text defaults to Engraved, white with black as the second colour; in DrawStyledText,
/// Engraved means one extra pass one unit above the main text.
/// </summary>
[Category("Group Box")]
public TextRenderStyle GroupBoxStatusTextStyle {
            get {
                return _groupBoxStatusTextStyle;
            }
            set {
                _groupBoxStatusTextStyle = value;
                OnPropertyChanged();
            }
        }
        private TextRenderStyle _groupBoxStatusTextStyle = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxStatusTextForeColor {
            get {
                return _groupBoxStatusTextForeColor;
            }
            set {
                _groupBoxStatusTextForeColor = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxStatusTextForeColor = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxStatusTextBackColor {
            get {
                return _groupBoxStatusTextBackColor;
            }
            set {
                _groupBoxStatusTextBackColor = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxStatusTextBackColor = default;
/// <summary>
/// Status gradient: ControlDark to ControlDarkDark when enabled, and ControlLight for both stops
/// when disabled.
/// </summary>
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxStatusBackColorBeginEnabled {
            get {
                return _groupBoxStatusBackColorBeginEnabled;
            }
            set {
                _groupBoxStatusBackColorBeginEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxStatusBackColorBeginEnabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxStatusBackColorEndEnabled {
            get {
                return _groupBoxStatusBackColorEndEnabled;
            }
            set {
                _groupBoxStatusBackColorEndEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxStatusBackColorEndEnabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxStatusBackColorBeginDisabled {
            get {
                return _groupBoxStatusBackColorBeginDisabled;
            }
            set {
                _groupBoxStatusBackColorBeginDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxStatusBackColorBeginDisabled = default;
[Category("Group Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color GroupBoxStatusBackColorEndDisabled {
            get {
                return _groupBoxStatusBackColorEndDisabled;
            }
            set {
                _groupBoxStatusBackColorEndDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _groupBoxStatusBackColorEndDisabled = default;
[Category("Group Box")]
public float GroupBoxStatusBackColorAngle {
            get {
                return _groupBoxStatusBackColorAngle;
            }
            set {
                _groupBoxStatusBackColorAngle = value;
                OnPropertyChanged();
            }
        }
        private float _groupBoxStatusBackColorAngle = default;
/// <summary>
/// Defaults to 1; no range check.
/// </summary>
[Category("Group Box")]
public int GroupBoxStatusBorderWidth {
            get {
                return _groupBoxStatusBorderWidth;
            }
            set {
                _groupBoxStatusBorderWidth = value;
                OnPropertyChanged();
            }
        }
        private int _groupBoxStatusBorderWidth = default;
/// <summary>
/// Text for an empty list. The defaults are EmbossedBold, black at alpha 200 of 255 (about 78
/// percent opaque) when enabled and Gray when disabled, both with white as the second colour.
/// </summary>
[Category("List Box")]
public TextRenderStyle ListBoxEmptyTextStyle {
            get {
                return _listBoxEmptyTextStyle;
            }
            set {
                _listBoxEmptyTextStyle = value;
                OnPropertyChanged();
            }
        }
        private TextRenderStyle _listBoxEmptyTextStyle = default;
[Category("List Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ListBoxEmptyTextForeColorEnabled {
            get {
                return _listBoxEmptyTextForeColorEnabled;
            }
            set {
                _listBoxEmptyTextForeColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _listBoxEmptyTextForeColorEnabled = default;
[Category("List Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ListBoxEmptyTextForeColorDisabled {
            get {
                return _listBoxEmptyTextForeColorDisabled;
            }
            set {
                _listBoxEmptyTextForeColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _listBoxEmptyTextForeColorDisabled = default;
[Category("List Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ListBoxEmptyTextBackColorEnabled {
            get {
                return _listBoxEmptyTextBackColorEnabled;
            }
            set {
                _listBoxEmptyTextBackColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _listBoxEmptyTextBackColorEnabled = default;
[Category("List Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ListBoxEmptyTextBackColorDisabled {
            get {
                return _listBoxEmptyTextBackColorDisabled;
            }
            set {
                _listBoxEmptyTextBackColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _listBoxEmptyTextBackColorDisabled = default;
[Category("List Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ListBoxBackColorEnabled {
            get {
                return _listBoxBackColorEnabled;
            }
            set {
                _listBoxBackColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _listBoxBackColorEnabled = default;
[Category("List Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color ListBoxBackColorDisabled {
            get {
                return _listBoxBackColorDisabled;
            }
            set {
                _listBoxBackColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _listBoxBackColorDisabled = default;
/// <summary>
/// Panel text defaults to Embossed, ControlText when enabled and ControlDark when disabled, with
/// Window as the second colour in both states.
/// </summary>
[Category("Panel")]
public TextRenderStyle PanelTextStyle {
            get {
                return _panelTextStyle;
            }
            set {
                _panelTextStyle = value;
                OnPropertyChanged();
            }
        }
        private TextRenderStyle _panelTextStyle = default;
[Category("Panel"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color PanelTextForeColorEnabled {
            get {
                return _panelTextForeColorEnabled;
            }
            set {
                _panelTextForeColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _panelTextForeColorEnabled = default;
[Category("Panel"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color PanelTextForeColorDisabled {
            get {
                return _panelTextForeColorDisabled;
            }
            set {
                _panelTextForeColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _panelTextForeColorDisabled = default;
[Category("Panel"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color PanelTextBackColorEnabled {
            get {
                return _panelTextBackColorEnabled;
            }
            set {
                _panelTextBackColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _panelTextBackColorEnabled = default;
[Category("Panel"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color PanelTextBackColorDisabled {
            get {
                return _panelTextBackColorDisabled;
            }
            set {
                _panelTextBackColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _panelTextBackColorDisabled = default;
/// <summary>
/// Panel gradient: Control for both stops when enabled, so the enabled panel shows no visible
/// gradient, and ControlLight to Window when disabled.
/// </summary>
[Category("Panel"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color PanelBackColorBeginEnabled {
            get {
                return _panelBackColorBeginEnabled;
            }
            set {
                _panelBackColorBeginEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _panelBackColorBeginEnabled = default;
[Category("Panel"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color PanelBackColorEndEnabled {
            get {
                return _panelBackColorEndEnabled;
            }
            set {
                _panelBackColorEndEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _panelBackColorEndEnabled = default;
[Category("Panel"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color PanelBackColorBeginDisabled {
            get {
                return _panelBackColorBeginDisabled;
            }
            set {
                _panelBackColorBeginDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _panelBackColorBeginDisabled = default;
[Category("Panel"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color PanelBackColorEndDisabled {
            get {
                return _panelBackColorEndDisabled;
            }
            set {
                _panelBackColorEndDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _panelBackColorEndDisabled = default;
[Category("Panel")]
public float PanelBackColorAngle {
            get {
                return _panelBackColorAngle;
            }
            set {
                _panelBackColorAngle = value;
                OnPropertyChanged();
            }
        }
        private float _panelBackColorAngle = default;
/// <summary>
/// Empty picture box text defaults to OutlinedBold in white with DimGray as the second colour;
/// OutlinedBold makes DrawStyledText ring the text with eight offset copies in the second colour.
/// </summary>
[Category("Picture Box")]
public TextRenderStyle PictureBoxEmptyTextStyle {
            get {
                return _pictureBoxEmptyTextStyle;
            }
            set {
                _pictureBoxEmptyTextStyle = value;
                OnPropertyChanged();
            }
        }
        private TextRenderStyle _pictureBoxEmptyTextStyle = default;
[Category("Picture Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color PictureBoxEmptyForeColor {
            get {
                return _pictureBoxEmptyForeColor;
            }
            set {
                _pictureBoxEmptyForeColor = value;
                OnPropertyChanged();
            }
        }
        private Color _pictureBoxEmptyForeColor = default;
[Category("Picture Box"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color PictureBoxEmptyBackColor {
            get {
                return _pictureBoxEmptyBackColor;
            }
            set {
                _pictureBoxEmptyBackColor = value;
                OnPropertyChanged();
            }
        }
        private Color _pictureBoxEmptyBackColor = default;
/// <summary>
/// Separate text styles for enabled, disabled and hovered tabs. Hovered defaults to OutlinedBold;
/// the other two use EmbossedBold.
/// </summary>
[Category("Tab Control")]
public TextRenderStyle TabControlTabTextStyleEnabled {
            get {
                return _tabControlTabTextStyleEnabled;
            }
            set {
                _tabControlTabTextStyleEnabled = value;
                OnPropertyChanged();
            }
        }
        private TextRenderStyle _tabControlTabTextStyleEnabled = default;
[Category("Tab Control")]
public TextRenderStyle TabControlTabTextStyleDisabled {
            get {
                return _tabControlTabTextStyleDisabled;
            }
            set {
                _tabControlTabTextStyleDisabled = value;
                OnPropertyChanged();
            }
        }
        private TextRenderStyle _tabControlTabTextStyleDisabled = default;
[Category("Tab Control")]
public TextRenderStyle TabControlTabTextStyleHovered {
            get {
                return _tabControlTabTextStyleHovered;
            }
            set {
                _tabControlTabTextStyleHovered = value;
                OnPropertyChanged();
            }
        }
        private TextRenderStyle _tabControlTabTextStyleHovered = default;
/// <summary>
/// Tab gradient stops per state with one shared angle, plus hover colours. The hovered back colour
/// defaults to ProfessionalColors.ButtonPressedGradientEnd with white fore colour. DrawTab takes a
/// start colour, an end colour and an angle of the same kinds.
/// </summary>
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlTabBackColorBeginEnabled {
            get {
                return _tabControlTabBackColorBeginEnabled;
            }
            set {
                _tabControlTabBackColorBeginEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlTabBackColorBeginEnabled = default;
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlTabBackColorEndEnabled {
            get {
                return _tabControlTabBackColorEndEnabled;
            }
            set {
                _tabControlTabBackColorEndEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlTabBackColorEndEnabled = default;
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlTabBackColorBeginDisabled {
            get {
                return _tabControlTabBackColorBeginDisabled;
            }
            set {
                _tabControlTabBackColorBeginDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlTabBackColorBeginDisabled = default;
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlTabBackColorEndDisabled {
            get {
                return _tabControlTabBackColorEndDisabled;
            }
            set {
                _tabControlTabBackColorEndDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlTabBackColorEndDisabled = default;
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlTabForeColorHovered {
            get {
                return _tabControlTabForeColorHovered;
            }
            set {
                _tabControlTabForeColorHovered = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlTabForeColorHovered = default;
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlTabBackColorHovered {
            get {
                return _tabControlTabBackColorHovered;
            }
            set {
                _tabControlTabBackColorHovered = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlTabBackColorHovered = default;
[Category("Tab Control")]
public float TabControlTabBackColorAngle {
            get {
                return _tabControlTabBackColorAngle;
            }
            set {
                _tabControlTabBackColorAngle = value;
                OnPropertyChanged();
            }
        }
        private float _tabControlTabBackColorAngle = default;
/// <summary>
/// Tab text colours for three states; hovered text defaults to black on white.
/// </summary>
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlTextForeColorEnabled {
            get {
                return _tabControlTextForeColorEnabled;
            }
            set {
                _tabControlTextForeColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlTextForeColorEnabled = default;
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlTextBackColorEnabled {
            get {
                return _tabControlTextBackColorEnabled;
            }
            set {
                _tabControlTextBackColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlTextBackColorEnabled = default;
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlTextForeColorDisabled {
            get {
                return _tabControlTextForeColorDisabled;
            }
            set {
                _tabControlTextForeColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlTextForeColorDisabled = default;
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlTextBackColorDisabled {
            get {
                return _tabControlTextBackColorDisabled;
            }
            set {
                _tabControlTextBackColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlTextBackColorDisabled = default;
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlTextForeColorHovered {
            get {
                return _tabControlTextForeColorHovered;
            }
            set {
                _tabControlTextForeColorHovered = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlTextForeColorHovered = default;
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlTextBackColorHovered {
            get {
                return _tabControlTextBackColorHovered;
            }
            set {
                _tabControlTextBackColorHovered = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlTextBackColorHovered = default;
/// <summary>
/// Tab control body gradient: ControlLight to Control when enabled, and Control for both stops when
/// disabled.
/// </summary>
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlBackColorBeginEnabled {
            get {
                return _tabControlBackColorBeginEnabled;
            }
            set {
                _tabControlBackColorBeginEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlBackColorBeginEnabled = default;
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlBackColorEndEnabled {
            get {
                return _tabControlBackColorEndEnabled;
            }
            set {
                _tabControlBackColorEndEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlBackColorEndEnabled = default;
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlBackColorBeginDisabled {
            get {
                return _tabControlBackColorBeginDisabled;
            }
            set {
                _tabControlBackColorBeginDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlBackColorBeginDisabled = default;
[Category("Tab Control"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TabControlBackColorEndDisabled {
            get {
                return _tabControlBackColorEndDisabled;
            }
            set {
                _tabControlBackColorEndDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _tabControlBackColorEndDisabled = default;
[Category("Tab Control")]
public float TabControlBackColorAngle {
            get {
                return _tabControlBackColorAngle;
            }
            set {
                _tabControlBackColorAngle = value;
                OnPropertyChanged();
            }
        }
        private float _tabControlBackColorAngle = default;
/// <summary>
/// The highlight defaults to white at alpha 125 of 255, just under half opaque, when enabled. The
/// bar fore gradient runs from Highlight to PowderBlue when enabled and from ControlDark to Control
/// when disabled. The bar back gradient is Control at both stops in either state.
/// </summary>
[Category("Track Bar"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TrackBarBarHighlightColorEnabled {
            get {
                return _trackBarBarHighlightColorEnabled;
            }
            set {
                _trackBarBarHighlightColorEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _trackBarBarHighlightColorEnabled = default;
[Category("Track Bar"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TrackBarBarHighlightColorDisabled {
            get {
                return _trackBarBarHighlightColorDisabled;
            }
            set {
                _trackBarBarHighlightColorDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _trackBarBarHighlightColorDisabled = default;
[Category("Track Bar"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TrackBarBarForeColorStartEnabled {
            get {
                return _trackBarBarForeColorStartEnabled;
            }
            set {
                _trackBarBarForeColorStartEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _trackBarBarForeColorStartEnabled = default;
[Category("Track Bar"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TrackBarBarForeColorEndEnabled {
            get {
                return _trackBarBarForeColorEndEnabled;
            }
            set {
                _trackBarBarForeColorEndEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _trackBarBarForeColorEndEnabled = default;
[Category("Track Bar"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TrackBarBarForeColorStartDisabled {
            get {
                return _trackBarBarForeColorStartDisabled;
            }
            set {
                _trackBarBarForeColorStartDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _trackBarBarForeColorStartDisabled = default;
[Category("Track Bar"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TrackBarBarForeColorEndDisabled {
            get {
                return _trackBarBarForeColorEndDisabled;
            }
            set {
                _trackBarBarForeColorEndDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _trackBarBarForeColorEndDisabled = default;
[Category("Track Bar"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TrackBarBarBackColorStartEnabled {
            get {
                return _trackBarBarBackColorStartEnabled;
            }
            set {
                _trackBarBarBackColorStartEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _trackBarBarBackColorStartEnabled = default;
[Category("Track Bar"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TrackBarBarBackColorEndEnabled {
            get {
                return _trackBarBarBackColorEndEnabled;
            }
            set {
                _trackBarBarBackColorEndEnabled = value;
                OnPropertyChanged();
            }
        }
        private Color _trackBarBarBackColorEndEnabled = default;
[Category("Track Bar"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TrackBarBarBackColorStartDisabled {
            get {
                return _trackBarBarBackColorStartDisabled;
            }
            set {
                _trackBarBarBackColorStartDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _trackBarBarBackColorStartDisabled = default;
[Category("Track Bar"), XmlElement(typeof(ObteLor.Objects.XmlColor))]
public Color TrackBarBarBackColorEndDisabled {
            get {
                return _trackBarBarBackColorEndDisabled;
            }
            set {
                _trackBarBarBackColorEndDisabled = value;
                OnPropertyChanged();
            }
        }
        private Color _trackBarBarBackColorEndDisabled = default;
public WelretecTheme()
{
// Every setting is assigned through its property. No handler can be attached yet, so the setters'
// OnPropertyChanged calls and the final one have no effect here. XmlSerializer runs this same
// constructor before applying saved values, so any element missing from a file keeps the default
// assigned below.
this.Name = "Default Theme";
// ControlFont comes first because Font and the text-drawing helpers dereference _controlFont. The
// new Font is turned into an XmlFont through that type's explicit conversion from Font.
this.ControlFont = (XmlFont)new Font("Segoe UI", 8.25F);
this.ControlSmoothing = SmoothingMode.AntiAlias;
this.ControlCheckerColor = Color.FromArgb(255, 191, 191, 191);
this.ControlCheckerBoardWidth = 8;
this.ControlCheckerBoardHeight = 8;
this.ControlCornerRadius = 8;
this.ControlSelectionStyle = SelectionRenderStyle.Bar;
this.ControlSelectionTextStyle = TextRenderStyle.EngravedBold;
this.ControlSelectionTextForeColor = Color.White;
this.ControlSelectionTextBackColor = Color.Black;
// White at alpha 80 of 255, roughly 31 percent opaque, so when used as the inner outline colour of
// a Bar or Rounded selection it lets the fill show through.
this.ControlSelectionForeColor = Color.FromArgb(80, Color.White);
this.ControlSelectionBackColor = SystemColors.Highlight;
this.ControlSelectionBorderColor = SystemColors.HotTrack;
this.ControlRowBackColorEvenEnabled = SystemColors.Window;
this.ControlRowBackColorOddEnabled = SystemColors.Control;
this.ControlRowBackColorEvenDisabled = SystemColors.Control;
this.ControlRowBackColorOddDisabled = SystemColors.Control;
this.ControlTextStyle = TextRenderStyle.Standard;
this.ControlTextForeColorEnabled = SystemColors.ControlText;
this.ControlTextForeColorDisabled = SystemColors.GrayText;
this.ControlBorderStyle = DashStyle.Solid;
this.ControlBorderColorEnabled = VisualStyleInformation.TextControlBorder;
this.ControlBorderColorDisabled = VisualStyleInformation.TextControlBorder;
this.ControlBorderInnerColor = SystemColors.Window;
this.ControlBorderOuterColor = Color.FromArgb(30, Color.Gray);
this.ControlBorderWidth = 1;
this.ControlBorderInnerWidth = 1;
this.ControlBorderOuterWidth = 5;
this.ButtonTextStyle = TextRenderStyle.EmbossedBold;
this.ButtonStyle = ButtonRenderStyle.Rounded;
this.ButtonFocusColor = ProfessionalColors.ButtonSelectedHighlight;
this.ButtonBorderColor = ProfessionalColors.ButtonSelectedHighlight;
this.ButtonBorderColorHover = ProfessionalColors.ButtonSelectedHighlight;
this.ButtonBorderColorPressed = ProfessionalColors.ButtonSelectedHighlight;
this.ButtonForeColorFocused = ProfessionalColors.ButtonSelectedHighlight;
this.ButtonBackColorFocused = ProfessionalColors.ButtonSelectedHighlight;
this.ButtonForeColorHover = ProfessionalColors.ButtonSelectedHighlight;
this.ButtonBackColorHover = ProfessionalColors.ButtonSelectedHighlight;
this.ButtonForeColorPressed = ProfessionalColors.ButtonPressedGradientEnd;
this.ButtonBackColorPressed = ProfessionalColors.ButtonPressedGradientEnd;
this.ButtonForeColorEnabled = SystemColors.Window;
this.ButtonBackColorEnabled = SystemColors.Control;
this.ButtonForeColorDisabled = SystemColors.Window;
this.ButtonBackColorDisabled = SystemColors.Control;
this.ButtonTextForeColorEnabled = SystemColors.ControlText;
this.ButtonTextBackColorEnabled = Color.White;
this.ButtonTextForeColorDisabled = SystemColors.ControlDark;
this.ButtonTextBackColorDisabled = Color.White;
this.ComboBoxBackColorEnabled = SystemColors.Window;
this.ComboBoxBackColorDisabled = SystemColors.Control;
this.ComboBoxImageBackColorStartEnabled = SystemColors.Window;
this.ComboBoxImageBackColorStartDisabled = SystemColors.Control;
this.ComboBoxImageBackColorEndEnabled = SystemColors.Control;
this.ComboBoxImageBackColorEndDisabled = SystemColors.Control;
this.ComboBoxImageBackColorAngle = 0F;
this.GroupBoxTextStyle = TextRenderStyle.EmbossedBold;
this.GroupBoxTextForeColorEnabled = Color.Black;
this.GroupBoxTextBackColorEnabled = Color.WhiteSmoke;
this.GroupBoxTextForeColorDisabled = SystemColors.ControlDark;
this.GroupBoxTextBackColorDisabled = Color.WhiteSmoke;
this.GroupBoxHeaderPosition = PositionType.Top;
this.GroupBoxHeaderBackColorBeginEnabled = SystemColors.ControlLight;
this.GroupBoxHeaderBackColorEndEnabled = Color.LightGray;
this.GroupBoxHeaderBackColorBeginDisabled = SystemColors.ControlLight;
this.GroupBoxHeaderBackColorEndDisabled = SystemColors.ControlLight;
this.GroupBoxHeaderBackColorAngle = 90F;
this.GroupBoxHeaderTextStyle = TextRenderStyle.EmbossedBold;
this.GroupBoxHeaderTextAlignment = AlignmentType.Left;
this.GroupBoxHeaderTextForeColorEnabled = Color.Black;
this.GroupBoxHeaderTextBackColorEnabled = Color.WhiteSmoke;
this.GroupBoxHeaderTextForeColorDisabled = SystemColors.ControlDark;
this.GroupBoxHeaderTextBackColorDisabled = Color.WhiteSmoke;
this.GroupBoxBackColorBeginEnabled = SystemColors.ControlLight;
this.GroupBoxBackColorEndEnabled = SystemColors.Control;
this.GroupBoxBackColorBeginDisabled = SystemColors.Control;
this.GroupBoxBackColorEndDisabled = SystemColors.Control;
this.GroupBoxBackColorAngle = 90F;
this.GroupBoxStatusTextStyle = TextRenderStyle.Engraved;
this.GroupBoxStatusTextForeColor = Color.White;
this.GroupBoxStatusTextBackColor = Color.Black;
this.GroupBoxStatusBackColorBeginEnabled = SystemColors.ControlDark;
this.GroupBoxStatusBackColorEndEnabled = SystemColors.ControlDarkDark;
this.GroupBoxStatusBackColorBeginDisabled = SystemColors.ControlLight;
this.GroupBoxStatusBackColorEndDisabled = SystemColors.ControlLight;
this.GroupBoxStatusBackColorAngle = 90F;
this.GroupBoxStatusBorderWidth = 1;
this.ListBoxEmptyTextStyle = TextRenderStyle.EmbossedBold;
this.ListBoxEmptyTextForeColorEnabled = Color.FromArgb(200, Color.Black);
this.ListBoxEmptyTextBackColorEnabled = Color.White;
this.ListBoxEmptyTextForeColorDisabled = Color.Gray;
this.ListBoxEmptyTextBackColorDisabled = Color.White;
this.ListBoxBackColorEnabled = SystemColors.Window;
this.ListBoxBackColorDisabled = SystemColors.Control;
this.PanelBackColorBeginEnabled = SystemColors.Control;
this.PanelBackColorEndEnabled = SystemColors.Control;
this.PanelBackColorBeginDisabled = SystemColors.ControlLight;
this.PanelBackColorEndDisabled = SystemColors.Window;
this.PanelBackColorAngle = 90F;
this.PanelTextStyle = TextRenderStyle.Embossed;
this.PanelTextForeColorEnabled = SystemColors.ControlText;
this.PanelTextBackColorEnabled = SystemColors.Window;
this.PanelTextForeColorDisabled = SystemColors.ControlDark;
this.PanelTextBackColorDisabled = SystemColors.Window;
this.PictureBoxEmptyTextStyle = TextRenderStyle.OutlinedBold;
this.PictureBoxEmptyForeColor = Color.White;
this.PictureBoxEmptyBackColor = Color.DimGray;
this.TabControlTabTextStyleEnabled = TextRenderStyle.EmbossedBold;
this.TabControlTabTextStyleDisabled = TextRenderStyle.EmbossedBold;
this.TabControlTabTextStyleHovered = TextRenderStyle.OutlinedBold;
this.TabControlTabBackColorBeginEnabled = SystemColors.Control;
this.TabControlTabBackColorEndEnabled = SystemColors.ControlLight;
this.TabControlTabBackColorBeginDisabled = SystemColors.Control;
this.TabControlTabBackColorEndDisabled = SystemColors.Control;
this.TabControlTabForeColorHovered = Color.White;
this.TabControlTabBackColorHovered = ProfessionalColors.ButtonPressedGradientEnd;
this.TabControlTabBackColorAngle = 90F;
this.TabControlTextForeColorEnabled = SystemColors.ControlText;
this.TabControlTextBackColorEnabled = Color.White;
this.TabControlTextForeColorDisabled = SystemColors.ControlDark;
this.TabControlTextBackColorDisabled = SystemColors.Window;
this.TabControlTextForeColorHovered = Color.Black;
this.TabControlTextBackColorHovered = Color.White;
this.TabControlBackColorBeginEnabled = SystemColors.ControlLight;
this.TabControlBackColorEndEnabled = SystemColors.Control;
this.TabControlBackColorBeginDisabled = SystemColors.Control;
this.TabControlBackColorEndDisabled = SystemColors.Control;
this.TabControlBackColorAngle = 90F;
this.TrackBarBarHighlightColorEnabled = Color.FromArgb(125, Color.White);
this.TrackBarBarHighlightColorDisabled = SystemColors.ControlLight;
this.TrackBarBarForeColorStartEnabled = SystemColors.Highlight;
this.TrackBarBarForeColorEndEnabled = Color.PowderBlue;
this.TrackBarBarForeColorStartDisabled = SystemColors.ControlDark;
this.TrackBarBarForeColorEndDisabled = SystemColors.Control;
this.TrackBarBarBackColorStartEnabled = SystemColors.Control;
this.TrackBarBarBackColorEndEnabled = SystemColors.Control;
this.TrackBarBarBackColorStartDisabled = SystemColors.Control;
this.TrackBarBarBackColorEndDisabled = SystemColors.Control;
this.OnPropertyChanged();
}
/// <summary>
/// Writes this theme as XML to path; OpenTheme reads such a file back.
/// </summary>
public void SaveTheme(string path)
{
// StreamWriter creates the file or overwrites an existing one, and throws before anything is
// written if the path or its folder is invalid. Only public read/write properties without
// XmlIgnore are written: ControlFont goes through XmlFont, the Font property is skipped, and the
// PropertyChanged event is never part of the output.
using (StreamWriter writer = new StreamWriter(path))
{
// XmlSerializer requires the public parameterless constructor of WelretecTheme. For a constructor
// taking only the type, it reuses the generated serialization code across calls, so building one
// per save or load is cheap after the first.
XmlSerializer serializer = new XmlSerializer(typeof(WelretecTheme));
// The using block closes the file even when Serialize throws, although a partly written file may
// then remain on disk.
serializer.Serialize(writer, this);
}
}
/// <summary>
/// Reads a theme from XML into a new instance and returns it; this instance is not changed, so
/// callers must use the return value. A missing file makes StreamReader throw, and XML that does
/// not fit the type makes Deserialize throw InvalidOperationException.
/// </summary>
public WelretecTheme OpenTheme(string path)
{
using (StreamReader reader = new StreamReader(path))
{
XmlSerializer serializer = new XmlSerializer(typeof(WelretecTheme));
// The new object runs the parameterless constructor first, so its defaults fill any gaps in the
// file, and it starts with no PropertyChanged subscribers.
return (WelretecTheme)serializer.Deserialize(reader);
}
}
/// <summary>
/// The null check skips the raise when nobody has subscribed, which is always the case during
/// construction and right after Clone.
/// </summary>
private void OnPropertyChanged()
{
if (PropertyChanged != null)
PropertyChanged(this, new PropertyChangedEventArgs(""));
}
/// <summary>
/// The copy holds every setting of this theme, its own font holder and no PropertyChanged handlers.
/// </summary>
public WelretecTheme Clone()
{
// MemberwiseClone copies every field as it stands: the Color, enum and number values, and the
// references to the event's handler list and to _controlFont.
WelretecTheme ret = (WelretecTheme)MemberwiseClone();
// Without this, setters called on the copy would notify the original theme's subscribers.
ret.PropertyChanged = null;
// Font.Clone returns object, so the result is cast to Font and then converted into a new XmlFont;
// after this, setting Font on either theme leaves the other's font unchanged.
ret._controlFont = (XmlFont)(Font)_controlFont.Font.Clone();
return ret;
}
/// <summary>
/// Paints one tab with every coordinate starting at 0,0, so the caller must first translate or
/// transform gfx to the tab's top-left corner. The fill runs one unit below tabSize.Height. A
/// border is drawn on the top, left and right edges; whatever the dock value, no line is drawn
/// along the bottom edge.
/// </summary>
public void DrawTab(Graphics gfx, DockStyle dock, SizeF tabSize, Color borderColor, Color gradientStart, Color gradientEnd, float angle)
{
Pen borderPen = new Pen(borderColor);
// The brush spans exactly tabSize, so a zero width or height makes the LinearGradientBrush
// constructor throw. Example: a tabSize of 80 by 24 with an angle of 90 shades downward from
// gradientStart at the top to gradientEnd over the 24 rows.
LinearGradientBrush backBrush = new LinearGradientBrush(new RectangleF(0, 0, tabSize.Width, tabSize.Height), gradientStart, gradientEnd, angle);
gfx.FillRectangle(backBrush, new RectangleF(0, 0, tabSize.Width, tabSize.Height + 1));
// The right edge is drawn at x = tabSize.Width, on the boundary where the fill ends, and the left
// and top edges lie on the fill's first column and row.
gfx.DrawLine(borderPen, 0, 0, tabSize.Width, 0);
gfx.DrawLine(borderPen, 0, 0, 0, tabSize.Height);
gfx.DrawLine(borderPen, tabSize.Width, 0, tabSize.Width, tabSize.Height);
switch (dock)
{
case DockStyle.Bottom:
gfx.DrawLine(borderPen, tabSize.Width, 0, tabSize.Width, tabSize.Height);
gfx.DrawLine(borderPen, 0, 0, 0, tabSize.Height);
gfx.DrawLine(borderPen, 0, 0, tabSize.Width, 0);
break;
case DockStyle.Top:
gfx.DrawLine(borderPen, 0, 0, tabSize.Width, 0);
gfx.DrawLine(borderPen, 0, 0, 0, tabSize.Height);
gfx.DrawLine(borderPen, tabSize.Width, 0, tabSize.Width, tabSize.Height);
break;
case DockStyle.Left:
gfx.DrawLine(borderPen, 0, 0, tabSize.Width, 0);
gfx.DrawLine(borderPen, 0, 0, 0, tabSize.Height);
gfx.DrawLine(borderPen, tabSize.Width, 0, tabSize.Width, tabSize.Height);
break;
case DockStyle.Right:
gfx.DrawLine(borderPen, 0, 0, tabSize.Width, 0);
gfx.DrawLine(borderPen, 0, 0, 0, tabSize.Height);
gfx.DrawLine(borderPen, tabSize.Width, 0, tabSize.Width, tabSize.Height);
break;
}
borderPen.Dispose();
backBrush.Dispose();
}
/// <summary>
/// Draws text at x,y in one of eight TextRenderStyle looks. Shadow passes go first in the shadow
/// colour and the main pass goes last in color, so the main text sits on top. A style value outside
/// the eight cases draws nothing, though the brushes and fonts are still created and released.
/// </summary>
public void DrawStyledText(Graphics gfx, Font font, string text, float x, float y, TextRenderStyle style, Color color, Color shadow)
{
SolidBrush frontBrush = new SolidBrush(color);
SolidBrush shadowBrush = new SolidBrush(shadow);
// Rebuilds the font in the family of this theme's ControlFont while keeping the caller's size and
// style, so every styled string uses the theme's family whatever family was passed in. This Font
// constructor measures the size in points, so a caller's font in another unit changes size. The
// parameter now refers to the copy, which is disposed at the end; the caller's Font object is
// never disposed here.
font = new Font(_controlFont.Font.FontFamily, font.Size, font.Style);
// Bold variant for the Bold styles, built from the copy so it has the theme's family too. It is
// created on every call, even when the chosen style is not bold.
Font boldFont = new Font(font, FontStyle.Bold);
switch (style)
{
case TextRenderStyle.Outlined:
// Eight shadow passes, one at each one-unit offset around x,y (up, right, down, left and the four
// diagonals), form an outline, and the main pass at x,y covers the middle. Example: for 10,20 the
// shadows land at 10,19; 11,20; 10,21; 9,20; 9,19; 11,19; 11,21 and 9,21.
gfx.DrawString(text, font, shadowBrush, x, y - 1);
gfx.DrawString(text, font, shadowBrush, x + 1, y);
gfx.DrawString(text, font, shadowBrush, x, y + 1);
gfx.DrawString(text, font, shadowBrush, x - 1, y);
gfx.DrawString(text, font, shadowBrush, x - 1, y - 1);
gfx.DrawString(text, font, shadowBrush, x + 1, y - 1);
gfx.DrawString(text, font, shadowBrush, x + 1, y + 1);
gfx.DrawString(text, font, shadowBrush, x - 1, y + 1);
gfx.DrawString(text, font, frontBrush, x, y);
break;
case TextRenderStyle.OutlinedBold:
// The same eight offsets as Outlined, drawn with the bold copy.
gfx.DrawString(text, boldFont, shadowBrush, x, y - 1);
gfx.DrawString(text, boldFont, shadowBrush, x + 1, y);
gfx.DrawString(text, boldFont, shadowBrush, x, y + 1);
gfx.DrawString(text, boldFont, shadowBrush, x - 1, y);
gfx.DrawString(text, boldFont, shadowBrush, x - 1, y - 1);
gfx.DrawString(text, boldFont, shadowBrush, x + 1, y - 1);
gfx.DrawString(text, boldFont, shadowBrush, x + 1, y + 1);
gfx.DrawString(text, boldFont, shadowBrush, x - 1, y + 1);
gfx.DrawString(text, boldFont, frontBrush, x, y);
break;
case TextRenderStyle.Embossed:
// Embossed: one shadow pass one unit right and one unit down, so for 10,20 the shadow sits at
// 11,21 behind the main pass.
gfx.DrawString(text, font, shadowBrush, x + 1, y + 1);
gfx.DrawString(text, font, frontBrush, x, y);
break;
case TextRenderStyle.EmbossedBold:
gfx.DrawString(text, boldFont, shadowBrush, x + 1, y + 1);
gfx.DrawString(text, boldFont, frontBrush, x, y);
break;
case TextRenderStyle.Engraved:
// Engraved: one shadow pass one unit up, with no horizontal shift.
gfx.DrawString(text, font, shadowBrush, x, y - 1);
gfx.DrawString(text, font, frontBrush, x, y);
break;
case TextRenderStyle.EngravedBold:
gfx.DrawString(text, boldFont, shadowBrush, x, y - 1);
gfx.DrawString(text, boldFont, frontBrush, x, y);
break;
case TextRenderStyle.Standard:
// Standard and StandardBold draw once; the shadow colour has no effect for them.
gfx.DrawString(text, font, frontBrush, x, y);
break;
case TextRenderStyle.StandardBold:
gfx.DrawString(text, boldFont, frontBrush, x, y);
break;
}
// Releases the two brushes and both font copies that this call created; the Graphics and the
// caller's font remain the caller's to manage.
frontBrush.Dispose();
shadowBrush.Dispose();
boldFont.Dispose();
font.Dispose();
}
/// <summary>
/// Same eight styles, laid out in a rectangle: the caller sets the horizontal alignment and the
/// text is always centred vertically. Rectangle is a struct passed by value, so the moves below
/// change only the local copy and never the caller's rectangle.
/// </summary>
public void DrawStyledText(Graphics gfx, Font font, string text, StringAlignment alignment, Rectangle rect, TextRenderStyle style, Color color, Color shadow)
{
SolidBrush frontBrush = new SolidBrush(color);
SolidBrush shadowBrush = new SolidBrush(shadow);
// Same font rebuild as the point overload: the theme's family with the caller's size and style, in
// points.
font = new Font(_controlFont.Font.FontFamily, font.Size, font.Style);
Font boldFont = new Font(font, FontStyle.Bold);
// Alignment sets horizontal placement and LineAlignment Center centres each pass vertically inside
// rect, so shifting rect by one unit shifts the whole laid-out string by one unit.
StringFormat format = new StringFormat();
format.Alignment = alignment;
format.LineAlignment = StringAlignment.Center;
switch (style)
{
case TextRenderStyle.Outlined:
// Each move is relative to the one before it. From X,Y the shadows fall at X+1,Y; X,Y+1; X-1,Y;
// X,Y-1; X+1,Y-1; X+1,Y+1; X-1,Y+1 and X-1,Y-1, and the final +1,+1 step returns to X,Y for the
// main pass. Editing or reordering one step shifts every later pass, including the main text.
rect.Location = new Point(rect.X + 1, rect.Y);
gfx.DrawString(text, font, shadowBrush, rect, format);
rect.Location = new Point(rect.X - 1, rect.Y + 1);
gfx.DrawString(text, font, shadowBrush, rect, format);
rect.Location = new Point(rect.X - 1, rect.Y - 1);
gfx.DrawString(text, font, shadowBrush, rect, format);
rect.Location = new Point(rect.X + 1, rect.Y - 1);
gfx.DrawString(text, font, shadowBrush, rect, format);
rect.Location = new Point(rect.X + 1, rect.Y);
gfx.DrawString(text, font, shadowBrush, rect, format);
rect.Location = new Point(rect.X, rect.Y + 2);
gfx.DrawString(text, font, shadowBrush, rect, format);
rect.Location = new Point(rect.X - 2, rect.Y);
gfx.DrawString(text, font, shadowBrush, rect, format);
rect.Location = new Point(rect.X, rect.Y - 2);
gfx.DrawString(text, font, shadowBrush, rect, format);
rect.Location = new Point(rect.X + 1, rect.Y + 1);
gfx.DrawString(text, font, frontBrush, rect, format);
break;
case TextRenderStyle.OutlinedBold:
// The same relative walk as Outlined, drawn with the bold copy, and it ends back at the original
// position for the main pass.
rect.Location = new Point(rect.X + 1, rect.Y);
gfx.DrawString(text, boldFont, shadowBrush, rect, format);
rect.Location = new Point(rect.X - 1, rect.Y + 1);
gfx.DrawString(text, boldFont, shadowBrush, rect, format);
rect.Location = new Point(rect.X - 1, rect.Y - 1);
gfx.DrawString(text, boldFont, shadowBrush, rect, format);
rect.Location = new Point(rect.X + 1, rect.Y - 1);
gfx.DrawString(text, boldFont, shadowBrush, rect, format);
rect.Location = new Point(rect.X + 1, rect.Y);
gfx.DrawString(text, boldFont, shadowBrush, rect, format);
rect.Location = new Point(rect.X, rect.Y + 2);
gfx.DrawString(text, boldFont, shadowBrush, rect, format);
rect.Location = new Point(rect.X - 2, rect.Y);
gfx.DrawString(text, boldFont, shadowBrush, rect, format);
rect.Location = new Point(rect.X, rect.Y - 2);
gfx.DrawString(text, boldFont, shadowBrush, rect, format);
rect.Location = new Point(rect.X + 1, rect.Y + 1);
gfx.DrawString(text, boldFont, frontBrush, rect, format);
break;
case TextRenderStyle.Embossed:
// The shadow goes at +1,+1, then the offset is undone so the main pass lands on rect's original
// position.
rect.X += 1;
rect.Y += 1;
gfx.DrawString(text, font, shadowBrush, rect, format);
rect.X -= 1;
rect.Y -= 1;
gfx.DrawString(text, font, frontBrush, rect, format);
break;
case TextRenderStyle.EmbossedBold:
rect.X += 1;
rect.Y += 1;
gfx.DrawString(text, boldFont, shadowBrush, rect, format);
rect.X -= 1;
rect.Y -= 1;
gfx.DrawString(text, boldFont, frontBrush, rect, format);
break;
case TextRenderStyle.Engraved:
// The shadow goes one unit up, then rect moves back down for the main pass.
rect.Y -= 1;
gfx.DrawString(text, font, shadowBrush, rect, format);
rect.Y += 1;
gfx.DrawString(text, font, frontBrush, rect, format);
break;
case TextRenderStyle.EngravedBold:
rect.Y -= 1;
gfx.DrawString(text, boldFont, shadowBrush, rect, format);
rect.Y += 1;
gfx.DrawString(text, boldFont, frontBrush, rect, format);
break;
case TextRenderStyle.Standard:
gfx.DrawString(text, font, frontBrush, rect, format);
break;
case TextRenderStyle.StandardBold:
gfx.DrawString(text, boldFont, frontBrush, rect, format);
break;
}
frontBrush.Dispose();
shadowBrush.Dispose();
boldFont.Dispose();
font.Dispose();
}
/// <summary>
/// Draws a selection highlight in rectangle by dispatching on style. The branches use different
/// colours: Standard uses baseColor only, Flat uses baseColor and borderColor, Bar uses all three,
/// and Rounded ignores all three and reads the selection colours of CurrentTheme.Theme. A value
/// other than the four cases draws nothing.
/// </summary>
public void DrawSelection(SelectionRenderStyle style, Graphics graphics, Rectangle rectangle, Color highlightColor, Color baseColor, Color borderColor)
{
switch (style)
{
case SelectionRenderStyle.Standard:
DrawSelectionStandard(graphics, rectangle, baseColor);
break;
case SelectionRenderStyle.Flat:
DrawSelectionFlat(graphics, rectangle, baseColor, borderColor);
break;
case SelectionRenderStyle.Rounded:
DrawSelectionRounded(graphics, rectangle);
break;
case SelectionRenderStyle.Bar:
DrawSelectionBar(graphics, rectangle, highlightColor, baseColor, borderColor);
break;
}
}
/// <summary>
/// The colours come from CurrentTheme.Theme, not from this instance, so calling this on any theme
/// object paints with CurrentTheme.Theme's selection colours.
/// </summary>
private void DrawSelectionRounded(Graphics graphics, Rectangle rectangle)
{
DrawSelectionRounded(graphics, rectangle, CurrentTheme.Theme.ControlSelectionForeColor, CurrentTheme.Theme.ControlSelectionBackColor, CurrentTheme.Theme.ControlSelectionBorderColor);
}
/// <summary>
/// Builds two rounded outlines one unit apart, fills the inset rectangle with baseColor, strokes
/// the inner outline with highlightColor, adds a gloss over the top half, and strokes the outer
/// outline with borderColor last so it sits on top.
/// </summary>
private void DrawSelectionRounded(Graphics graphics, Rectangle rectangle, Color highlightColor, Color baseColor, Color borderColor)
{
var borderPath = new GraphicsPath();
var highlightPath = new GraphicsPath();
// radius is passed as each arc's bounding width and height, so every corner arc lies in a 4 by 4
// box. outerDiameter 5 places the right and bottom boxes so that, for a 20 by 10 rectangle at 0,0,
// they start at x 15 and y 5 and end at x 19 and y 9, the last column and row inside the
// rectangle.
int radius = 4;
int outerDiameter = radius + 1;
borderPath.StartFigure();
borderPath.AddArc(rectangle.X, rectangle.Y, radius, radius, 180, 90);
borderPath.AddArc(rectangle.Right - outerDiameter, rectangle.Y, radius, radius, 270, 90);
borderPath.AddArc(rectangle.Right - outerDiameter, rectangle.Bottom - outerDiameter, radius, radius, 0, 90);
borderPath.AddArc(rectangle.X, rectangle.Bottom - outerDiameter, radius, radius, 90, 90);
borderPath.CloseFigure();
// The inner outline is set one unit in on every side: its boxes start at X+1 and Y+1 and end one
// unit earlier on the right and bottom, at x 18 and y 8 for the same 20 by 10 example.
int innerDiameter = radius + 2;
highlightPath.StartFigure();
highlightPath.AddArc(rectangle.X + 1, rectangle.Y + 1, radius, radius, 180, 90);
highlightPath.AddArc(rectangle.Right - innerDiameter, rectangle.Y + 1, radius, radius, 270, 90);
highlightPath.AddArc(rectangle.Right - innerDiameter, rectangle.Bottom - innerDiameter, radius, radius, 0, 90);
highlightPath.AddArc(rectangle.X + 1, rectangle.Bottom - innerDiameter, radius, radius, 90, 90);
highlightPath.CloseFigure();
// Shrinks the local rectangle by one unit on each side, so 20 by 10 at 0,0 becomes 18 by 8 at 1,1,
// keeping the fill and the gloss inside the outer outline.
rectangle.Inflate(new Size(-1, -1));
using (SolidBrush fill = new SolidBrush(baseColor))
graphics.FillRectangle(fill, rectangle);
using (Pen highlight = new Pen(highlightColor))
graphics.DrawPath(highlight, highlightPath);
// The half height uses integer division, so an inset height of 8 gives a 4-unit gloss. With an
// original height under 4 the half is 0 units tall, and with an original width under 3 the inset
// width is 0 or less; either way the LinearGradientBrush constructor below throws.
var topHalf = new Rectangle(rectangle.Location, new Size(rectangle.Width, rectangle.Height/2));
// The gloss fades downward from white at alpha 128 to white at alpha 64, lightening the upper half
// over the base fill.
using (LinearGradientBrush gloss = new LinearGradientBrush(topHalf, Color.FromArgb(128, Color.White), Color.FromArgb(64, Color.White), LinearGradientMode.Vertical))
graphics.FillRectangle(gloss, topHalf);
// Anti-aliasing is switched on only for the border stroke and is not restored, so the caller's
// Graphics keeps AntiAlias afterwards.
graphics.SmoothingMode = SmoothingMode.AntiAlias;
using (Pen border = new Pen(borderColor))
graphics.DrawPath(border, borderPath);
borderPath.Dispose();
highlightPath.Dispose();
}
/// <summary>
/// Fills rectangle with color1 and outlines it with color2. When color1 equals Color.Empty the
/// fallback branch runs instead, and color2 is not used.
/// </summary>
private void DrawSelectionFlat(Graphics graphics, Rectangle rectangle, Color color1, Color color2)
{
ProfessionalColorTable colors = new ProfessionalColorTable();
if (WelretecVisualStyle.UserStyle)
colors = new WelretecVisualStyle();
if (color1 == Color.Empty)
{
// The fallback uses the colour table's MenuItemSelected fill with the system highlight border. The
// assignment above requires WelretecVisualStyle to derive from ProfessionalColorTable, and it replaces
// the stock table only while WelretecVisualStyle.UserStyle is true.
using (SolidBrush fill = new SolidBrush(colors.MenuItemSelected))
graphics.FillRectangle(fill, rectangle);
// DrawRectangle covers one unit more than its width and height, so shrinking both by 1 puts the
// outline on the last row and column of the filled area. Example: a 50 by 18 fill at 0,0 gets its
// outline on x 0 and 49 and y 0 and 17.
graphics.DrawRectangle(SystemPens.Highlight, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width - 1, rectangle.Height - 1));
}
else
{
// Only Color.Empty itself selects the fallback. Color equality also compares how a colour was
// created, so a transparent colour from Color.FromArgb(0, 0, 0, 0) lands here, fills with nothing
// visible and still gets the color2 outline.
using (SolidBrush fill = new SolidBrush(color1))
graphics.FillRectangle(fill, rectangle);
using (Pen border = new Pen(color2))
graphics.DrawRectangle(border, new Rectangle(rectangle.X, rectangle.Y, rectangle.Width - 1, rectangle.Height - 1));
}
}
/// <summary>
/// Fills rectangle with color, or with the colour table's MenuItemSelected when color is
/// Color.Empty, choosing the table the same way as DrawSelectionFlat. No border is drawn.
/// </summary>
private void DrawSelectionStandard(Graphics graphics, Rectangle rectangle, Color color)
{
ProfessionalColorTable colors = new ProfessionalColorTable();
if (WelretecVisualStyle.UserStyle)
colors = new WelretecVisualStyle();
if (color == Color.Empty)
using (SolidBrush fill = new SolidBrush(colors.MenuItemSelected))
graphics.FillRectangle(fill, rectangle);
else
using (SolidBrush fill = new SolidBrush(color))
graphics.FillRectangle(fill, rectangle);
}
/// <summary>
/// Paints a vertical gradient from a lighter copy of baseColor down to baseColor, a white gloss
/// fading to clear over it, then a borderColor outline on the edge and a highlightColor outline one
/// unit inside.
/// </summary>
private void DrawSelectionBar(Graphics graphics, Rectangle rectangle, Color highlightColor, Color baseColor, Color borderColor)
{
// Width, and later height, are cut by 1 because DrawRectangle covers one unit more than its size.
// For 0,0 at 100 by 20: the fills cover x 0 to 98, the border lies on x 0 and 99 and y 0 and 19,
// and the highlight lies on x 1 and 98 and y 1 and 18. A width under 2 or a height of 0 leaves an
// empty rectangle, and the gradient brush constructor throws.
rectangle.Width -= 1;
// WelretecColor wraps baseColor; raising its Luminance by 0.2 gives the lighter top colour of the
// gradient, and color1.Color reads the result back.
WelretecColor color1 = new WelretecColor(baseColor);
color1.Luminance += 0.2f;
// An angle of 90 runs the gradient downward, so the lighter colour is at the top edge and
// baseColor at the bottom.
using (LinearGradientBrush fill = new LinearGradientBrush(rectangle, color1.Color, baseColor, 90))
graphics.FillRectangle(fill, rectangle);
// The gloss covers the whole rectangle, fading from white at alpha 90 at the top to fully
// transparent at the bottom.
using (LinearGradientBrush gloss = new LinearGradientBrush(rectangle, Color.FromArgb(90, Color.White), Color.FromArgb(0, Color.White), 90))
graphics.FillRectangle(gloss, rectangle);
rectangle.Height -= 1;
using (Pen border = new Pen(borderColor))
graphics.DrawRectangle(border, rectangle);
// Inflate(-1, -1) moves each edge in by one unit, which places the highlight outline just inside
// the border.
rectangle.Inflate(-1, -1);
using (Pen highlight = new Pen(highlightColor))
graphics.DrawRectangle(highlight, rectangle);
}
/// <summary>
/// Draws a message, possibly several lines long, centred in clientRect, with one DrawStyledText
/// call per line. Positions come from clientRect's width and height only, so they are measured from
/// the Graphics origin and clientRect.X and Y are ignored. An empty string yields no lines and
/// draws nothing, and a null emptyText makes StringReader throw ArgumentNullException.
/// </summary>
public void DrawEmptyText(Graphics gfx, Rectangle clientRect, string emptyText, Font font, Font displayFont, TextRenderStyle style, Color textColor, Color shadowColor)
{
List<string> lines = GetLines(emptyText);
// displayFont is optional: when null, font is used both for measuring and for drawing. Either way,
// font alone sets the line spacing.
if (displayFont == null)
displayFont = font;
for (int li = 0; li <= lines.Count - 1; li++) {
// Each line is centred on its own measured width. Measurement uses displayFont as given, while
// DrawStyledText draws in the theme's font family, and in bold for the Bold styles, so the drawn
// width can differ from the measured one.
int midX = (clientRect.Width / 2) - (int)(gfx.MeasureString(lines[li], displayFont).Width / 2);
int midY = (clientRect.Height / 2) - (int)(gfx.MeasureString(lines[li], displayFont).Height / 2) + (font.Height * li);
// Several lines move up by half the block's extra height, so the block is centred.
if (lines.Count > 1)
midY -= font.Height * (lines.Count - 1) / 2;
// Continuing the example, the shift is 15 × 1 / 2 = 7 after integer division, so the two lines are
// drawn at y 35 and 50.
DrawStyledText(gfx, displayFont, lines[li], midX, midY, style, textColor, shadowColor);
}
}
/// <summary>
/// Splits s with StringReader.ReadLine, which accepts \n, \r and \r\n as breaks and drops the break
/// characters. Example: "a\r\n\nb" gives "a", "" and "b", while a single trailing break adds no
/// empty line at the end.
/// </summary>
private List<string> GetLines(string s)
{
StringReader reader = new StringReader(s);
List<String> lines = new List<string>();
while (true) {
string line = reader.ReadLine();
if (line != null)
lines.Add(line);
else {
// ReadLine returns null only once the string is used up, which ends the loop; blank lines come
// back as empty strings and are kept.
break;
}
}
return lines;
}
/// <summary>
/// Returns a new bold Font for EmbossedBold and OutlinedBold, and the argument itself for every
/// other style, EngravedBold and StandardBold included. Only the new bold Font belongs to the
/// caller: in the other case, disposing the result disposes the font that was passed in. Unlike
/// DrawStyledText, the family is kept as given.
/// </summary>
public Font GetStyledFont(TextRenderStyle style, Font font)
{
if (style == TextRenderStyle.EmbossedBold || style == TextRenderStyle.OutlinedBold)
return new Font(font, FontStyle.Bold);
else
return font;
}
/// <summary>
/// Width is measured with the font as given, and only Height comes from the copy built below. The
/// copy keeps the font's size and unit, and is bold only for EmbossedBold and OutlinedBold.
/// </summary>
public SizeF GetTextSize(TextRenderStyle style, Font font, Graphics gfx, string text)
{
// Example: style Standard with a bold italic font measures height with a Regular copy of the same
// family, size and unit, but width with the bold italic original; the copy is disposed before
// returning.
SizeF size = new SizeF();
Font measureFont;
if (style == TextRenderStyle.EmbossedBold || style == TextRenderStyle.OutlinedBold)
measureFont = new Font(font.FontFamily, font.Size, FontStyle.Bold, font.Unit);
else
measureFont = new Font(font.FontFamily, font.Size, FontStyle.Regular, font.Unit);
// MeasureString with its default layout adds a little padding around the text, so both values come
// out somewhat larger than the drawn glyphs.
size.Width = gfx.MeasureString(text, font).Width;
size.Height = gfx.MeasureString(text, measureFont).Height;
if (measureFont != null)
measureFont.Dispose();
return size;
}
/// <summary>
/// Returns the stored name instead of the type name, so a list or combo box holding themes without
/// a DisplayMember shows each theme's Name.
/// </summary>
public override string ToString()
{
return _name;
}
}
}
