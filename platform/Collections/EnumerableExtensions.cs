/*
 * Runs an action on each item of a sequence in order, optionally passing a running index with each
 * item.
 */
using System;
using System.Collections.Generic;

namespace IXRARIO.Platform.Collections
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
                action(item);
        }

        /// <summary>Passes each item with its index, counting from startIndex.</summary>
        public static void ForEach<T>(this IEnumerable<T> source, int startIndex, Action<int, T> action)
        {
            // Post-increment passes the current index first, so startIndex 1 over three items
            // gives 1, 2, 3.
            int index = startIndex;
            foreach (T item in source)
                action(index++, item);
        }
    }
}
