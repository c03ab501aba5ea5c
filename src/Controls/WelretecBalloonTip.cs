using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Elrorio.Windows.Tools.ObteLor.Objects;

namespace Elrorio.Windows.Tools.ObteLor.Controls
{
    /// <summary>
    /// Summary description for BalloonTip
    /// </summary>
    public class WelretecBalloonTip
    {
        #region Enums
        /// <summary>
        /// The possible values for the title icon used for displaying
        /// a balloon tip.
        /// </summary>
        public enum TooltipIcon
        {
            /// <summary>
            /// No icon shown for the balloon tip.
            /// </summary>
            None = 0,
            /// <summary>
            /// A standard information icon shown for the balloon tip.
            /// </summary>
            Info = 1,
            /// <summary>
            /// A standard warning icon shown for the balloon tip.
            /// </summary>
            Warning = 2,
            /// <summary>
            /// A standard error icon shown for the balloon tip.
            /// </summary>
            Error = 3
        }
        #endregion
        #region Class Members
        /// <summary>
        /// Edit-control message for showing a balloon tip; only edit controls such as a TextBox act
        /// on it.
        /// </summary>
        private const int EM_SHOWBALLOONTIP = 0x1503;

        private WelretecBalloonTip.TooltipIcon _titleIcon = TooltipIcon.None;

        private string _text = string.Empty;
        private string _title = string.Empty;

        public WelretecBalloonTip.TooltipIcon TitleIcon
        {
            get { return _titleIcon; }
            set { _titleIcon = value; }
        }
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }
        #endregion
        #region Constructors
        public WelretecBalloonTip() { }
        public WelretecBalloonTip(WelretecBalloonTip.TooltipIcon titleIcon, string title, string text)
        {
            _titleIcon = titleIcon;
            _title = title;
            _text = text;
        }
        #endregion
        /// <summary>
        /// Displays the balloon tip on the screen.
        /// </summary>
        /// <param name="parent"></param>
        public void Show(Control parent)
        {
            // A null parent shows nothing and raises no error.
            if (parent == null)
                return;
            Win32.EDITBALLOONTIP ebt = new Win32.EDITBALLOONTIP();
            // The system reads this size field to check which structure it was given.
            ebt.cbStruct = Marshal.SizeOf(ebt);
            // The enum values 0 to 3 match the system's TTI_NONE, TTI_INFO, TTI_WARNING and
            // TTI_ERROR, so the cast passes them through unchanged.
            ebt.ttiIcon = (int)_titleIcon;
            ebt.pszText = _text;
            ebt.pszTitle = _title;
            // SendMessage returns only after the control has handled the message, so the block can
            // be freed as soon as the call comes back.
            IntPtr edit_balloon_tip = Marshal.AllocHGlobal(Marshal.SizeOf(ebt));
            Marshal.StructureToPtr(ebt, edit_balloon_tip, false);
            Win32.SendMessage(parent.Handle, EM_SHOWBALLOONTIP, 0, edit_balloon_tip);
            // The marshalled title and text strings are freed before the block itself.
            Marshal.DestroyStructure(edit_balloon_tip, typeof(Win32.EDITBALLOONTIP));
            Marshal.FreeHGlobal(edit_balloon_tip);
        }
    }
}
