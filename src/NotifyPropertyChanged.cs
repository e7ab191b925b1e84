/*
 * OnPropertyChanged raises PropertyChanged and, for the name Value, also ValueChanged.
 * ReadOnlyNotifyPropertyChanged adds the abstract name, value and reset members, which the
 * generator subclasses fill in by calling the delegate and raising this notification.
 */
using System;
using System.ComponentModel;

namespace IXRARIO.Expert.Remote
{
    internal abstract class NotifyPropertyChanged : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged
        {
            add => propertyChangedHandler_ += value;
            remove => propertyChangedHandler_ -= value;
        }
        PropertyChangedEventHandler propertyChangedHandler_ = null;

        /// <summary>
        /// Raised with PropertyChanged for "Value": Mono's data binding follows a property through
        /// its "Changed" event, not through INotifyPropertyChanged.
        /// </summary>
        public event EventHandler ValueChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // ValueChanged fires first, and it fires even when no PropertyChanged handler is
            // attached.
            if (propertyName == "Value") ValueChanged?.Invoke(this, EventArgs.Empty);

            if (propertyChangedHandler_ == null) return;
            propertyChangedHandler_(this, new PropertyChangedEventArgs(propertyName));
        }
    }


    internal abstract class ReadOnlyNotifyPropertyChanged<T> : NotifyPropertyChanged,
                                                               IPropertyValueGetter<T>
    {
        protected abstract string GetPropertyName();

        /// <summary>
        /// Calls GetPropertyName on every access rather than storing the name.
        /// </summary>
        public string PropertyName => GetPropertyName();

        public abstract T GetPropertyValue();

        public abstract void ResetProperty();
    }
}
