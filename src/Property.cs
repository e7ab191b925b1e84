/*
 * Base classes for values that raise change notices, plus a converter that limits a number to a
 * fixed list. SetProperty writes the new value and raises a notice only when the value differs.
 * SimpleNotifyPropertyChanged stores the value and sends ResetProperty(value) through that check.
 * ResetProperty() with no argument raises a notice without changing anything.
 */
using System;
using System.Collections;
using System.ComponentModel;


namespace IXRARIO.Expert.Remote
{
    abstract class NotifyPropertyChanged<T> : ReadOnlyNotifyPropertyChanged<T>,
        IPropertyValueSetter<T>
    {
        public abstract void ResetProperty(T value);

        protected bool SetProperty(string propertyName, ref T oldValue, T newValue)
        {
            // Three cases count as a change: null to non-null, non-null to null, or two non-null
            // values that are not Equal; both null counts as unchanged. For value types the boxed
            // copies are never null, so only the Equals test applies.
            bool changed = object.ReferenceEquals(oldValue, null) && !object.ReferenceEquals(newValue, null);
            changed = changed || !object.ReferenceEquals(oldValue, null) && object.ReferenceEquals(newValue, null);
            changed = changed || !object.ReferenceEquals(oldValue, null) && !object.ReferenceEquals(newValue, null) && !oldValue.Equals(newValue);

            if (changed)
            {
                oldValue = newValue;

                OnPropertyChanged(propertyName);
            }

            // Returns true only when the field was overwritten and the notice was raised.
            return changed;
        }
    }
    abstract class SimpleNotifyPropertyChanged<T> : NotifyPropertyChanged<T>
    {
        protected SimpleNotifyPropertyChanged() { }

        protected SimpleNotifyPropertyChanged(T propertyValue) { propertyValue_ = propertyValue; }

        public override T GetPropertyValue()
        {
            return propertyValue_;
        }
        public override void ResetProperty()
        {
            // Notifies with the value untouched, so listeners re-read the current value.
            OnPropertyChanged(GetPropertyName());
        }

        public override void ResetProperty(T value)
        {
            SetProperty(GetPropertyName(), ref propertyValue_, value);
        }

        private T propertyValue_ = default(T);
    }

    class LimitTypeConverter : Int32Converter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Because the values are exclusive, the grid offers only 10, 20, 50, 75 and 100 as a
            // pick list.
            return new TypeConverter.StandardValuesCollection(values_);
        }

        ArrayList values_ = new ArrayList(new int[] { 10, 20, 50, 75, 100 });
    }
}
