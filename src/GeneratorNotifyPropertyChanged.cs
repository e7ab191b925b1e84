/*
 * Reads call the stored delegate each time, so no value is cached. ResetProperty only raises a
 * change notice for the derived class's property name.
 */
using System;

namespace IXRARIO.Expert.Remote
{
    internal abstract class GeneratorNotifyPropertyChanged<T> : ReadOnlyNotifyPropertyChanged<T>
    {
        public GeneratorNotifyPropertyChanged(Func<T> generator)
        {
            generator_ = generator;
        }

        public override T GetPropertyValue() => generator_();

        public override void ResetProperty() => OnPropertyChanged(GetPropertyName());

        protected Func<T> generator_ = null;
    }
}
