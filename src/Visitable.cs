/*
 * Lets any IVisitable be handed to a visitor without the visitable implementing Accept itself.
 * Each overload casts the visitor, the visitable and any extra arguments to dynamic and calls
 * Visit, so the runtime binder picks the Visit overload from their runtime types. This gives
 * double dispatch, with one overload for each count of zero to four extra arguments, in a void
 * form for IVisitor and a result form. If no Visit overload fits the runtime types, the call fails
 * at runtime, not at compile time.
 */
namespace IXRARIO.Expert.Remote
{
    internal static class Visitable
    {
        /// <summary>
        /// Returns object, so the caller's own cast to dynamic makes Visit bind against the
        /// visitor's concrete type and can reach overloads beyond the interface.
        /// </summary>
        private static object DynamicVisitor(IVisitor visitor)
        {
            return visitor;
        }

        private static object DynamicVisitor<R>(IVisitor<R> visitor)
        {
            return visitor;
        }

        private static dynamic DynamicVisitable(IVisitable visitable)
        {
            return visitable;
        }

        /// <summary>
        /// Boxes the generic argument so that binding uses its runtime type; a null argument
        /// carries no type, so it matches any reference-typed parameter and can make overloads
        /// ambiguous.
        /// </summary>
        private static dynamic DynamicArgument(object argument)
        {
            return argument;
        }

        public static void Accept(this IVisitable visitable, IVisitor visitor)
        {
            ((dynamic)DynamicVisitor(visitor))
                .Visit(DynamicVisitable(visitable));

        }

        /// <summary>
        /// For example, a visitable whose runtime type is X binds Visit(X) in preference to
        /// Visit(IVisitable), and the dynamic result is converted to R on return.
        /// </summary>
        public static R Accept<R>(this IVisitable visitable, IVisitor<R> visitor)
        {
            return ((dynamic)DynamicVisitor<R>(visitor))
                .Visit(DynamicVisitable(visitable));
        }

        public static void Accept<T>(this IVisitable visitable, IVisitor visitor, 
            T arg)
        {
            ((dynamic)DynamicVisitor(visitor))
                .Visit(DynamicVisitable(visitable), DynamicArgument(arg));

        }

        public static R Accept<T, R>(this IVisitable visitable, IVisitor<R> visitor, 
            T arg)
        {
            return ((dynamic)DynamicVisitor<R>(visitor))
                .Visit(DynamicVisitable(visitable), DynamicArgument(arg));
        }

        public static void Accept<T1, T2>(this IVisitable visitable, 
            IVisitor visitor, T1 arg1, T2 arg2)
        {
            ((dynamic)DynamicVisitor(visitor))
                .Visit(DynamicVisitable(visitable), 
                    DynamicArgument(arg1), DynamicArgument(arg2));
        }

        public static R Accept<T1, T2, R>(this IVisitable visitable, 
            IVisitor<R> visitor, T1 arg1, T2 arg2)
        {
            return ((dynamic)DynamicVisitor<R>(visitor))
                .Visit(DynamicVisitable(visitable), 
                    DynamicArgument(arg1), DynamicArgument(arg2));
        }

        public static void Accept<T1, T2, T3>(this IVisitable visitable, 
            IVisitor visitor, T1 arg1, T2 arg2, T3 arg3)
        {
            ((dynamic)DynamicVisitor(visitor))
                .Visit(DynamicVisitable(visitable), 
                    DynamicArgument(arg1), DynamicArgument(arg2), 
                    DynamicArgument(arg3));
        }

        public static R Accept<T1, T2, T3, R>(this IVisitable visitable, 
            IVisitor<R> visitor, T1 arg1, T2 arg2, T3 arg3)
        {
            return ((dynamic)DynamicVisitor<R>(visitor))
                .Visit(DynamicVisitable(visitable), 
                    DynamicArgument(arg1), DynamicArgument(arg2), 
                    DynamicArgument(arg3));
        }

        public static void Accept<T1, T2, T3, T4>(this IVisitable visitable, 
            IVisitor visitor, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            ((dynamic)DynamicVisitor(visitor))
                .Visit(DynamicVisitable(visitable), 
                    DynamicArgument(arg1), DynamicArgument(arg2), 
                    DynamicArgument(arg3), DynamicArgument(arg4));
        }

        /// <summary>
        /// Takes a plain IVisitor, yet still converts whatever Visit returns to R at runtime.
        /// </summary>
        public static R Accept<T1, T2, T3, T4, R>(this IVisitable visitable, 
            IVisitor visitor, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            return ((dynamic)DynamicVisitor(visitor))
                .Visit(DynamicVisitable(visitable), 
                    DynamicArgument(arg1), DynamicArgument(arg2), 
                    DynamicArgument(arg3), DynamicArgument(arg4));
        }
    }
}
