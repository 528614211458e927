/*
 * Checks how NicifyMemorySize picks a unit and rounds to the requested decimal places, and that
 * negative decimal places throw.
 */
using System;
using Xunit;

namespace Calviren.Tests
{
    public class StringUtilityTests
    {
        [Theory]
        [InlineData(0, 1, "0 bytes")]
        [InlineData(512, 2, "512 bytes")]
        [InlineData(1536, 2, "1.50 KB")]
        [InlineData(5767168, 1, "5.5 MB")]
        [InlineData(1023, 1, "1 KB")]
        [InlineData(1048575, 1, "1.0 MB")]
        [InlineData(-1536, 1, "-1.5 KB")]
        [InlineData(-100, 1, "-100 bytes")]
        public void NicifyMemorySizePicksTheUnitAndDecimals(long value, int decimalPlaces, string expected)
        {
            Assert.Equal(expected, StringUtility.NicifyMemorySize(value, decimalPlaces));
        }

        [Fact]
        public void NegativeDecimalPlacesThrow()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => StringUtility.NicifyMemorySize(2048, -1));
        }
    }
}
