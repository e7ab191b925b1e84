/*
 * Each method returns its argument unchanged. The call only makes the compiler give a lambda or
 * method group a concrete Action type, which a parameter declared as plain Delegate may not
 * supply. The digit in each name is the arity, so a call picks the helper by its name rather than
 * by overload resolution.
 */
using System;

namespace IXRARIO.Platform.Common
{
    /// <summary>Types a method group or lambda as Action, e.g. for Control.BeginInvoke.</summary>
    public static class DelegateHelper
    {
        /// <summary>
        /// No new delegate is built, so the result is the same instance the caller passed.
        /// </summary>
        public static Action<T1> FromAction1<T1>(Action<T1> action) { return action; }

        public static Action<T1, T2> FromAction2<T1, T2>(Action<T1, T2> action) { return action; }

        public static Action<T1, T2, T3, T4> FromAction4<T1, T2, T3, T4>(Action<T1, T2, T3, T4> action) { return action; }

        public static Action<T1, T2, T3, T4, T5> FromAction5<T1, T2, T3, T4, T5>(Action<T1, T2, T3, T4, T5> action) { return action; }

        public static Action<T1, T2, T3, T4, T5, T6> FromAction6<T1, T2, T3, T4, T5, T6>(Action<T1, T2, T3, T4, T5, T6> action) { return action; }

        public static Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> FromAction10<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10>(
            Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10> action) { return action; }

        public static Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> FromAction11<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11>(
            Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11> action) { return action; }

        public static Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> FromAction12<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12>(
            Action<T1, T2, T3, T4, T5, T6, T7, T8, T9, T10, T11, T12> action) { return action; }
    }
}
