/*
 * Checks EnumUtility<LogLevel> for stepping between values, naming a value and parsing names.
 */
using System;
using Xunit;

namespace Calviren.Tests
{
    public class EnumUtilityTests
    {
        [Fact]
        public void NextPrevAndCycleWrapAtBothEnds()
        {
            // Next and Prev move one value along LogLevel's list; Error is followed by Verbose and
            // Verbose is preceded by Error, so both ends wrap.
            Assert.Equal(LogLevel.Warn, EnumUtility<LogLevel>.Next(LogLevel.Info));
            Assert.Equal(LogLevel.Verbose, EnumUtility<LogLevel>.Next(LogLevel.Error));
            Assert.Equal(LogLevel.Info, EnumUtility<LogLevel>.Prev(LogLevel.Warn));
            Assert.Equal(LogLevel.Error, EnumUtility<LogLevel>.Prev(LogLevel.Verbose));
            Assert.Equal(LogLevel.Verbose, EnumUtility<LogLevel>.Cycle(LogLevel.Error, 3));
            Assert.Equal(LogLevel.Error, EnumUtility<LogLevel>.Cycle(LogLevel.Verbose, -2));
            // A step count of zero gives back the starting value.
            Assert.Equal(LogLevel.Warn, EnumUtility<LogLevel>.Cycle(LogLevel.Warn, 0));
        }

        [Fact]
        public void GetNameGivesTheValuesName()
        {
            Assert.Equal("Warn", EnumUtility<LogLevel>.GetName(LogLevel.Warn));
        }

        [Fact]
        public void TryParseHonoursTheComparison()
        {
            Assert.True(EnumUtility<LogLevel>.TryParse("Error", out var exact));
            Assert.Equal(LogLevel.Error, exact);
            // With no comparison given, matching is case-sensitive, so lower-case "error" fails.
            Assert.False(EnumUtility<LogLevel>.TryParse("error", out _));
            Assert.True(EnumUtility<LogLevel>.TryParse("error", out var ignoringCase, StringComparison.OrdinalIgnoreCase));
            Assert.Equal(LogLevel.Error, ignoringCase);
            // A name that is no LogLevel value makes TryParse return false, whereas a null string
            // throws.
            Assert.False(EnumUtility<LogLevel>.TryParse("Fatal", out _, StringComparison.OrdinalIgnoreCase));
            Assert.Throws<ArgumentNullException>(() => EnumUtility<LogLevel>.TryParse(null, out _));
        }
    }
}
