using System;
using UnityEngine;

namespace Calviren
{
    public class StringUtility
    {
        static readonly string[] SizeSuffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
        
        public static string NicifyMemorySize(long value, int decimalPlaces = 1)
        {
            // Values under 1024 always show whole bytes, e.g. 512 gives "512 bytes". This also
            // happens before the negative decimalPlaces check.
            if (value >= 0 && value < 1024) decimalPlaces = 0;
        
            if (decimalPlaces < 0) { throw new ArgumentOutOfRangeException("decimalPlaces"); }
            if (value < 0) { return "-" + NicifyMemorySize(-value, decimalPlaces); }
            if (value == 0) { return string.Format("{0:n" + decimalPlaces + "} bytes", 0); }
    
            // Mag is 0 for bytes, 1 for KB, 2, for MB, etc.
            var mag = (int)Math.Log(value, 1024);
    
            // 1L << (mag * 10) == 2 ^ (10 * mag) 
            // [i.e. the number of bytes in the unit corresponding to mag]
            decimal adjustedSize = (decimal)value / (1L << (mag * 10));
    
            // Make adjustment when the value is large enough that
            // it would round up to 1000 or more
            if (Math.Round(adjustedSize, decimalPlaces) >= 1000) {
                // Example: 1048000 bytes is 1023.4375 KB, which rounds to 1000 or more, so it
                // becomes 0.99945 MB and shows as "1.0 MB".
                mag += 1;
                adjustedSize /= 1024;
            }
    
            // The n format adds group separators in the current culture.
            return string.Format("{0:n" + decimalPlaces + "} {1}", adjustedSize, SizeSuffixes[mag]);
        }
    }
}
