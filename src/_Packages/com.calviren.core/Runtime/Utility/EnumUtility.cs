using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Calviren
{
    /// <summary>
    /// Convenience methods for working with enums.
    /// </summary>
    public static class EnumUtility<T> where T : Enum
    {
        /// <summary>
        /// The number of values in this enum.
        /// </summary>
        public static readonly int Count;
        /// <summary>
        /// The unmanaged array of values.
        /// </summary>
        public static readonly T[] Values;
        /// <summary>
        /// Allows explicit conversion to ints.
        /// </summary>
        public static readonly int[] IntValues;
        /// <summary>
        /// The display name of each value.
        /// </summary>
        public static readonly string[] Names;
        
        /// <summary>
        /// The Enum constraint still admits System.Enum itself, which is not an enum type; then
        /// every field stays null and Count stays 0.
        /// </summary>
        static EnumUtility()
        {
            var type = typeof(T);
            if (!type.IsEnum)
            {
                Debug.LogError("Used EnumUtility with a type that is not an enum.");
                return;
            }
            // GetValues and GetNames return entries in the same order, sorted by underlying value,
            // so Names[i] always pairs with Values[i].
            Values = (T[])Enum.GetValues(type);
            Count = Values.Length;
            Names = Enum.GetNames(type);
            try {
                // Convert.ToInt32 throws for long, uint or ulong values outside the int range; one
                // such value leaves IntValues null for the whole enum.
                IntValues = Values.Select(value => Convert.ToInt32(value)).ToArray();
            } catch (Exception) {
                IntValues = null;
            }
        }

        /// <summary>
        /// Gets the index of a value in this enumeration.
        /// </summary>
        public static int IndexOf(T value, IEqualityComparer<T> comparer = null)
        {
            comparer ??= EqualityComparer<T>.Default;
            // Returns the first match, so values with several names resolve to the first one.
            // Values not declared in the enum give -1.
            for (int i = 0; i < Count; ++i)
            {
                if (comparer.Equals(value, Values[i])) {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Cycles forward or backward through the set of possible enum values.
        /// </summary>
        /// <param name="direction">If the value is less than 0, cycles backward; if greater than zero, cycles forward.</param>
        public static T Cycle(T value, int direction, IEqualityComparer<T> comparer = null)
        {
            if (direction == 0) return value;

            return direction < 0 ? Prev(value, comparer) : Next(value, comparer);
        }

        /// <summary>
        /// Gets the next (closest) value in this enumeration following the given value. If the value is the last in the enumeration, wraps around to the first value.
        /// </summary>
        public static T Next(T value, IEqualityComparer<T> comparer = null)
        {
            comparer ??= EqualityComparer<T>.Default;
            var i = IndexOf(value, comparer);
            // Wraps with modulo: with 3 values, index 2 gives (2 + 1) % 3 = 0. An undeclared value
            // gives -1 + 1 = 0, the first value.
            return Values[(i + 1) % Values.Length];
        }

        /// <summary>
        /// Gets the previous (closest) value in this enumeration preceding the given value. If the value is the first in the enumeration, wraps around to the last value.
        /// </summary>
        public static T Prev(T value, IEqualityComparer<T> comparer = null)
        {
            comparer ??= EqualityComparer<T>.Default;
            // An undeclared value gives -1 - 1 = -2, which also wraps to the last value.
            var i = IndexOf(value, comparer) - 1;
            if (i < 0) {
                i = Values.Length - 1;
            }
            return Values[i];
        }

        /// <summary>
        /// Gets the display name of a given value.
        /// </summary>
        public static string GetName(T value, IEqualityComparer<T> comparer = null)
        {
            comparer ??= EqualityComparer<T>.Default;
            var i = IndexOf(value, comparer);
            // For an undeclared value i is -1, so this indexing throws.
            return Names[i];
        }
        
        /// <summary>
        /// Checks whether the specified string can be converted to an instance of this enum.
        /// </summary>
        public static bool TryParse(string toParse, out T result, StringComparison comparison = StringComparison.InvariantCulture)
        {
            // Only declared names match; numeric strings never parse, and the default comparison
            // is case-sensitive.
            if (toParse == null) throw new ArgumentNullException(nameof(toParse));

            for (int i = 0; i < Count; ++i)
            {
                if (toParse.Equals(Names[i], comparison))
                {
                    result = Values[i];
                    return true;
                }
            }
            result = default;
            return false;
        }
    }
}
