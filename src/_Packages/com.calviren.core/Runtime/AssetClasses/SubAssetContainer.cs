using System;
using System.Collections.Generic;
using UnityEngine;

namespace Calviren
{
    /// <summary>
    /// Specifies editor information for an attached sub-asset.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class SubAssetEditorMetadataAttribute : Attribute
    {
        /// <summary>
        /// The name displayed for this sub-asset in the inspector.
        /// </summary>
        public readonly string Name;
        /// <summary>
        /// The text displayed on the add button when choosing which sub-asset to add to a container.
        /// </summary>
        public readonly string ButtonTitle;
        /// <summary>
        /// The tooltip displayed when hovering over the add sub-asset button.
        /// </summary>
        public readonly string Tooltip;
        /// <summary>
        /// The name of the embedded editor icon to use.
        /// </summary>
        public readonly string Icon;
        
        /// <summary>
        /// Only name is required; the button title, tooltip and icon stay null when omitted, so
        /// readers must handle null. The attribute is not inherited, so each subclass that needs
        /// metadata must declare its own.
        /// </summary>
        public SubAssetEditorMetadataAttribute(string name, string buttonTitle = null, string tooltip = null, string icon = null)
        {
            Name = name;
            ButtonTitle = buttonTitle;
            Tooltip = tooltip;
            Icon = icon;
        }
    }

    /// <summary>
    /// Quickly generates a derived sub-asset class to fill in some boilerplate code.
    /// </summary>
    /// <example>
    /// <code>[CreateAssetMenu(menuName = "Asset Collections/Lookup Table")]
    /// public class LookupTableCollection : SubAssetCollection&lt;LookupTable&gt; {}</code>
    /// </example>
    public abstract class SubAssetContainer : ScriptableObject
    {
    }
    
    /// <summary>
    /// Adds a single embedded sub-asset of a specific type.
    /// </summary>
    public abstract class SubAssetContainer<T> : SubAssetContainer where T : ScriptableObject 
    {
        /// <summary>
        /// The sub-assets that are attached to this manager asset.
        /// </summary>
        /// <remarks>
        /// The upper limit for this collection is intentionally limited to <see cref="int.MaxValue"/> elements as the Unity serialization system does not support 64-bit collection count values.
        /// </remarks>
        protected IReadOnlyList<T> SubAssets { get => _subAssets; }

        /// <summary>
        /// Hidden from the default inspector so sub-assets aren't edited as plain references;
        /// subclasses read them only through the read-only SubAssets.
        /// </summary>
        [HideInInspector]
        [SerializeField] T[] _subAssets; // Readonly/IList is incompatible with Unity serialization, so use an array instead.
    }
}
