/*
 * Enum helpers that list every value of an enum type and test flag combinations by converting
 * values to int and masking them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace K3Daten
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The value argument only enables extension syntax; the items come from T, not from
        /// value's type.
        /// </summary>
        public static IEnumerable<T> GetAllItems<T>(this Enum value)
        {
            foreach (object item in Enum.GetValues(typeof(T)))
            {
                yield return (T)item;
            }
        }

        public static IEnumerable<T> GetAllItems<T>()
            where T: struct
        {
            foreach (object item in Enum.GetValues(typeof(T)))
            {
                yield return (T)item;
            }
        }

        public static IEnumerable<T> GetAllSelectedItems<T>(this Enum value)
        {
            int valueAsInt = Convert.ToInt32(value, CultureInfo.InvariantCulture);

            foreach (object item in Enum.GetValues(typeof(T)))
            {
                int itemAsInt = Convert.ToInt32(item, CultureInfo.InvariantCulture);

                // An item is selected when all its bits are set in value, e.g. value 5 selects
                // items 1 and 4, and also any item that is 0.
                if (itemAsInt == (valueAsInt & itemAsInt))
                {
                    yield return (T)item;
                }
            }
        }

        public static bool Contains<T>(this Enum value, T request)
        {
            int valueAsInt = Convert.ToInt32(value, CultureInfo.InvariantCulture);
            int itemAsInt = Convert.ToInt32(request, CultureInfo.InvariantCulture);

                // Same bit test as GetAllSelectedItems, so a request of 0 always returns true.
                if (itemAsInt == (valueAsInt & itemAsInt))
                {
                    return true;
                }
            return false;
        }
     }


    public class CommonEnums
    {
        public CommonEnums()
        {

        }


        

    }

    
}
