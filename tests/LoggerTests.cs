/*
 * Drives Logger with Console.Out and Console.Error redirected into StringWriters, checking stream
 * choice by level, the LogLevel threshold, domain prefixes and the intercept handler. LogLevel and
 * InterceptHandler are static, so the constructor resets them for each test and Dispose restores
 * the console and clears the handler.
 */
using System;
using System.IO;
using Xunit;

namespace Calviren.Tests
{
    public class LoggerTests : IDisposable
    {
        class TestLogger : Logger
        {
        }

        readonly TestLogger _logger = new TestLogger();
        readonly StringWriter _out = new StringWriter();
        readonly StringWriter _error = new StringWriter();
        /// <summary>
        /// Kept so Dispose can put the real console writers back.
        /// </summary>
        readonly TextWriter _oldOut = Console.Out;
        readonly TextWriter _oldError = Console.Error;

        public LoggerTests()
        {
            // Verbose lets every level through unless a test raises the threshold itself.
            Logger.LogLevel = LogLevel.Verbose;
            Logger.InterceptHandler = null;
            Console.SetOut(_out);
            Console.SetError(_error);
        }

        public void Dispose()
        {
            Console.SetOut(_oldOut);
            Console.SetError(_oldError);
            Logger.InterceptHandler = null;
        }

        [Fact]
        public void EachLevelReachesItsDebugMethod()
        {
            _logger.Log(LogLevel.Verbose, "verbose", null, null);
            // A context object does not change the output; the level alone picks the stream and
            // the Warning: or Error: prefix.
            _logger.Log(LogLevel.Info, "info", null, new UnityEngine.Object());
            _logger.Log(LogLevel.Warn, "warn", null, null);
            _logger.Log(LogLevel.Error, "error", null, new UnityEngine.Object());

            Assert.Equal($"verbose{Environment.NewLine}info{Environment.NewLine}", _out.ToString());
            Assert.Equal($"Warning: warn{Environment.NewLine}Error: error{Environment.NewLine}", _error.ToString());
        }

        [Fact]
        public void MessagesBelowTheLogLevelAreDropped()
        {
            // Info falls below Warn and is dropped, while Warn still reaches standard error.
            Logger.LogLevel = LogLevel.Warn;

            _logger.Log(LogLevel.Info, "info", null, null);
            _logger.Log(LogLevel.Warn, "warn", null, null);

            Assert.Equal("", _out.ToString());
            Assert.Equal($"Warning: warn{Environment.NewLine}", _error.ToString());
        }

        [Fact]
        public void DomainComesFromTheArgumentElseTheInnermostScope()
        {
            using (new Logger.DomainScope("outer"))
            {
                using (new Logger.DomainScope("inner"))
                {
                    _logger.Log(LogLevel.Info, "a", null, null);
                    // An explicit domain overrides the inner scope, and once both scopes are
                    // disposed a message has no bracketed prefix.
                    _logger.Log(LogLevel.Info, "b", "given", null);
                }
                _logger.Log(LogLevel.Info, "c", null, null);
            }
            _logger.Log(LogLevel.Info, "d", null, null);

            Assert.Equal(string.Join(Environment.NewLine, "[inner] a", "[given] b", "[outer] c", "d", ""), _out.ToString());
        }

        [Fact]
        public void InterceptHandlerSeesEachMessageAndCanSquelchIt()
        {
            var squelch = false;
            string caught = null;
            Logger.InterceptHandler = (LogLevel level, string msg, string domain, UnityEngine.Object ctx, out bool squelched) =>
            {
                caught = $"{level} {msg} {domain}";
                // The handler reads squelch on each call, so setting it later affects only the
                // following messages.
                squelched = squelch;
            };

            _logger.Log(LogLevel.Warn, "passed", "net", null);
            // The handler gets the message already prefixed with "[net]", and the domain as a
            // separate argument.
            Assert.Equal("Warn [net] passed net", caught);
            squelch = true;
            _logger.Log(LogLevel.Error, "held", "net", null);

            Assert.Equal("Error [net] held net", caught);
            // The squelched error never reaches standard error; the passed warning does.
            Assert.Equal($"Warning: [net] passed{Environment.NewLine}", _error.ToString());
        }
    }
}
