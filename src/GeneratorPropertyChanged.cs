/*
 * Naming the property Value makes ResetProperty also fire ValueChanged. Value is a fresh generator
 * call.
 */
using System;

namespace IXRARIO.Expert.Remote
{
    internal class GeneratorPropertyChanged<R> : GeneratorNotifyPropertyChanged<R>
    {
        protected override string GetPropertyName() => "Value";

        public GeneratorPropertyChanged(Func<R> generator)
        :base(generator)
        {}

        public R Value => generator_();
    }
}
