/*
 * Tries to turn a string into a Guid, and reports success through the return value instead of an
 * exception when the text is badly formatted.
 */
using System;
using System.Runtime.CompilerServices;

namespace DisplayLog.Helpers
{
    internal class GuidHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool TryParseGuid(string value, out Guid guid)
        {
            bool result;
            if (value == null)
            {
                // Null input throws instead of returning false, so callers must check for null
                // first.
                throw new ArgumentNullException("argString");
            }
            try
            {
                guid = new Guid(value);
                result = true;
            }
            catch (FormatException)
            {
                guid = default(Guid);
                result = false;
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GuidHelper()
        {
        }
    }
}
