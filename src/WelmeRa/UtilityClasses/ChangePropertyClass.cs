using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WelmeRa.UtilityClasses
{
    /// <summary>Base of the rows whose properties tell their bindings when they change.</summary>
    public class ChangePropertyClass : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
