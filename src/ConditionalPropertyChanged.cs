/*
 * Exposes a bool delegate as a bindable Value, re-evaluated on every read.
 */
using System;

namespace IXRARIO.Expert.Remote
{
    internal class ConditionalPropertyChanged : GeneratorPropertyChanged<bool>
    {
        public ConditionalPropertyChanged(Func<bool> condition)
        :base(condition)
        {}
    }
}
