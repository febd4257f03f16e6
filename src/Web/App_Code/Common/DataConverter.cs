/*
 * Parses a value's string form as an int and returns 0 for null or unparsable input.
 */
using System;

namespace EvreTix.Common
{
    public class DataConverter
    {
        public static int CLng(object value)
        {
            int i;
            int.TryParse(Convert.ToString(value), out i);
            return i;
        }
    }
}
