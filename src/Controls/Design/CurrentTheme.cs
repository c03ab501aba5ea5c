using System.Collections.Generic;
using System.Windows.Forms;
using Elrorio.Windows.Tools.ObteLor.Objects;

namespace Elrorio.Windows.Tools.ObteLor.Controls.Design
{
    /// <summary>
    /// Holds the theme every control draws with, and the controls that registered to hear when it
    /// is replaced or one of its settings changes.
    /// </summary>
    public static class CurrentTheme
    {
        private static WelretecTheme _theme = new WelretecTheme();
        private static List<IWelretecThemedControl> _controls = new List<IWelretecThemedControl>();

        /// <summary>
        /// Replacing the theme moves every registered control's ThemePropertyChanged subscription
        /// to the new theme and then calls its ThemeChanged.
        /// </summary>
        public static WelretecTheme Theme
        {
            get { return _theme; }
            set
            {
                foreach (IWelretecThemedControl control in _controls)
                {
                    _theme.PropertyChanged -= control.ThemePropertyChanged;
                    value.PropertyChanged += control.ThemePropertyChanged;
                }
                _theme = value;
                foreach (IWelretecThemedControl control in _controls.ToArray())
                    control.ThemeChanged();
            }
        }

        /// <summary>
        /// Registers the control: its ThemePropertyChanged hears the current theme's
        /// PropertyChanged, and its ThemeChanged is called when the theme is replaced.
        /// </summary>
        public static void AddThemeEvenetHandlers(IWelretecThemedControl control)
        {
            _controls.Add(control);
            _theme.PropertyChanged += control.ThemePropertyChanged;
        }

        /// <summary>
        /// Undoes one AddThemeEvenetHandlers call for the control.
        /// </summary>
        public static void RemoveThemeEvenetHandlers(IWelretecThemedControl control)
        {
            _controls.Remove(control);
            _theme.PropertyChanged -= control.ThemePropertyChanged;
        }

        /// <summary>
        /// Repaints the control and its children; they read CurrentTheme.Theme on every paint.
        /// </summary>
        public static void UpdateControlTheme(Control control)
        {
            control.Invalidate(true);
        }
    }
}
