using System;
using System.Diagnostics;
using UnityEngine;

namespace Calviren
{
    /// <summary>
    /// The set of levels for a log message.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// An excessively descriptive message used to trace instructions executed on a routine.
        /// </summary>
        Verbose,
        /// <summary>
        /// A formally important informational message.
        /// </summary>
        Info,
        /// <summary>
        /// A non-critical issue that should be resolved to avoid future problems.
        /// </summary>
        Warn,
        /// <summary>
        /// A critical error, typically indicating corruption or failure of parts of the system.
        /// </summary>
        Error
    }

    public delegate void LogInterceptHandler(LogLevel level, string msg, string domain, UnityEngine.Object ctx, out bool squelch);
    
    /// <summary>
    /// Implements a simple wrapper around Debug.Log().
    /// </summary>
    public abstract class Logger
    {
        /// <summary>
        /// Injects an arbitrary string domain prefix into the scope of an execution context.
        /// </summary>
        public readonly struct DomainScope : IDisposable
        {
            private readonly string _oldDomain;
            public DomainScope(string domain)
            {
                // ScopedDomain is one static field shared by all loggers and threads. Nested
                // scopes restore correctly only when disposed in reverse order. A
                // default(DomainScope) has a null _oldDomain, so disposing it clears the domain.
                _oldDomain = ScopedDomain;
                ScopedDomain = domain;
            }

            public void Dispose()
            {
                ScopedDomain = _oldDomain;
            }
        }
        
        /// <summary>
        /// The shared log level for all log instances.
        /// </summary>
        public static LogLevel LogLevel;

        /// <summary>
        /// A callback that can be optionally invoked to "intercept" all log calls of a builder.
        /// </summary>
        public static LogInterceptHandler InterceptHandler;
        
        static string ScopedDomain;
        
        /// <summary>
        /// A convenience method that logs a message at a specific level for debugging purposes.
        /// </summary>
        [Conditional("BW_DEBUG_LOGGING")]
        public void Log(LogLevel level, string msg, string domain, UnityEngine.Object ctx)
        {
            // Calls to Log are removed unless BW_DEBUG_LOGGING is defined where they are made.
            // Levels order Verbose < Info < Warn < Error, and the static LogLevel starts at
            // Verbose, so everything passes until it is raised.
            if (level < LogLevel) return;

            // An explicit domain overrides the scoped one. The handler gets the domain both inside
            // msg and as its own argument.
            domain ??= ScopedDomain;
            if (domain != null) {
                msg = string.Concat("[", domain, "] ", msg);
            }

            // Allow an external Logger to hijack all debug output from any logger instance.
            if (InterceptHandler != null) {
                // Setting squelch to true keeps the message out of the Unity console.
                InterceptHandler.Invoke(level, msg, domain, ctx, out var squelch);
                if (squelch) return;
            }

            // Level values outside the enum match no case and are dropped silently.
            switch (level)
            {
                case LogLevel.Verbose:
                case LogLevel.Info:
                    // Unity's Object equality also treats destroyed objects as null, so they go to
                    // the overload without a context.
                    if (ctx == null) {
                        UnityEngine.Debug.Log(msg); break;
                    } else {
                        UnityEngine.Debug.Log(msg, ctx); break;
                    }
                case LogLevel.Warn:
                    if (ctx == null) {
                        UnityEngine.Debug.LogWarning(msg); break;
                    } else {
                        UnityEngine.Debug.LogWarning(msg, ctx); break;
                    }
                case LogLevel.Error:
                    if (ctx == null) {
                        UnityEngine.Debug.LogError(msg); break;
                    } else {
                        UnityEngine.Debug.LogError(msg, ctx); break;
                    }
            }
        }
    }
}
