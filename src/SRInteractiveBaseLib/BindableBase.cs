using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SRInteractiveBaseLib
{
    /// <summary>
    /// A view model that tells its bindings of each property that changes.
    /// </summary>
    public class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Stores value and raises PropertyChanged, only when it differs from the field.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            return true;
        }
    }
}
