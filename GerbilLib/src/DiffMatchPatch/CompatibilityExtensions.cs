using System;
using System.Collections.Generic;
using System.Linq;

namespace DiffMatchPatch
{
    /// <summary>
    /// Class containing extention methods to make porting from the java version easier
    /// </summary>
    internal static class CompatibilityExtensions
        {
        /// <summary>
        /// Java style list splice
        /// </summary>
        /// <typeparam name="T">Type of the list items</typeparam>
        /// <param name="input">List to splice</param>
        /// <param name="start">Position in the list to start the splice</param>
        /// <param name="count">Number of items to remove from the list</param>
        /// <param name="objects">Items to insert into the list</param>
        /// <returns>List containing the removed items</returns>
        public static List<T> Splice<T>(this List<T> input, int start, int count, params T[] objects)
        {
            // GetRange throws before anything is removed, so an out-of-range splice leaves the
            // list unchanged.
            List<T> deletedRange = input.GetRange(start, count);
            input.RemoveRange(start, count);
            input.InsertRange(start, objects);

            // The removed items are returned in their original order.
            return deletedRange;
        }

        /// <summary>
        /// Java style substring
        /// </summary>
        /// <param name="s">String to get substring from</param>
        /// <param name="begin">Start position</param>
        /// <param name="end">End position</param>
        /// <returns>Substring</returns>
        public static string JavaSubstring(this String s, int begin, int end)
        {
            // end is exclusive, e.g. ("abcdef", 1, 4) gives "bcd". An end below begin throws.
            return s.Substring(begin, end - begin);
        }
    }
}
