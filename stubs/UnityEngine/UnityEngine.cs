// Stand-in for the Unity engine (UnityEngine), which is not available outside Unity and is not rebuilt here.
// It holds only the members that the Calviren packages call: the object base classes, the attributes read by
// Unity's serializer and inspector, and a Debug console that writes to standard output and standard error.

using System;

namespace UnityEngine
{
    /// <summary>
    /// Base class of all objects that the engine can reference.
    /// </summary>
    public class Object
    {
    }

    /// <summary>
    /// Base class of data assets that live independently of scene objects.
    /// </summary>
    public class ScriptableObject : Object
    {
    }

    /// <summary>
    /// Writes messages to the console: standard output for logs, standard error for warnings and errors.
    /// </summary>
    /// <remarks>
    /// The context object only selects the object in the Unity editor, so it is ignored here.
    /// </remarks>
    public static class Debug
    {
        /// <summary>
        /// Writes a message to standard output.
        /// </summary>
        public static void Log(string message)
        {
            Console.Out.WriteLine(message);
        }

        /// <summary>
        /// Writes a message about an object to standard output.
        /// </summary>
        public static void Log(string message, Object context)
        {
            Log(message);
        }

        /// <summary>
        /// Writes a warning to standard error.
        /// </summary>
        public static void LogWarning(string message)
        {
            // The "Warning: " prefix, like "Error: " below, belongs to this stub only; Unity logs
            // the text unchanged and marks the level in its console.
            Console.Error.WriteLine("Warning: " + message);
        }

        /// <summary>
        /// Writes a warning about an object to standard error.
        /// </summary>
        public static void LogWarning(string message, Object context)
        {
            LogWarning(message);
        }

        /// <summary>
        /// Writes an error to standard error.
        /// </summary>
        public static void LogError(string message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        /// <summary>
        /// Writes an error about an object to standard error.
        /// </summary>
        public static void LogError(string message, Object context)
        {
            LogError(message);
        }
    }

    /// <summary>
    /// Gives a field or enum value a tooltip in the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        /// <summary>
        /// The text shown in the tooltip.
        /// </summary>
        public readonly string tooltip;

        public TooltipAttribute(string tooltip)
        {
            this.tooltip = tooltip;
        }
    }

    /// <summary>
    /// Makes the serializer store a private field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    /// <summary>
    /// Hides a serialized field from the inspector.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }
}
