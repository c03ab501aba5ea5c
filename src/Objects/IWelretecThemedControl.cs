/*
 * Contract for themed controls; ThemePropertyChanged matches PropertyChangedEventHandler, so it
 * can subscribe to PropertyChanged events.
 */
using System.ComponentModel;

namespace Elrorio.Windows.Tools.ObteLor.Objects {
    public interface IWelretecThemedControl {
        void ThemeChanged();
        void ThemePropertyChanged(object sender, PropertyChangedEventArgs e);
    }
}
