using System.Collections.Generic;
using UnityEngine;

namespace Calviren
{
    /// <summary>
    /// The modes of synchronization an asset manifest can have with the project's assets.
    /// </summary>
    public enum AssetManifestSyncMode
    {
        /// <summary>
        /// Off is 0, so default(AssetManifestSyncMode) means no sync; only the field initializer
        /// makes new assets start with AllInProject.
        /// </summary>
        [Tooltip("Performs no synchronization with assets in the project.")]
        Off = 0,
        [Tooltip("Automatically assigns all relevant assets to this manifest when they are imported.")]
        AllInProject = 1,
    }

    /// <summary>
    /// Interface for assets that must have a custom editor script.
    /// </summary>
    /// <remarks>
    /// These classes can be overriden with custom inspectors inside the project, so definitions place in the package root may produce unwanted results.
    /// Project-defined editors may also be incompatible if the interface changes in future version.
    /// </remarks>
    public abstract class AssetManifest : ScriptableObject
    {
        /// <summary>
        /// Gets the mode of synchronization this asset manifest is configured to have with the project's assets.
        /// </summary>
        public AssetManifestSyncMode AutoSynchronization { get => _autoSynchronization; }

        /// <summary>
        /// New manifests default to AllInProject, so they sync with project assets until someone
        /// sets Off.
        /// </summary>
        [SerializeField] AssetManifestSyncMode _autoSynchronization = AssetManifestSyncMode.AllInProject;

    }

    /// <summary>
    /// Adds a collection of references to another type of asset.
    /// </summary>
    public abstract class AssetManifest<T> : AssetManifest where T : ScriptableObject
    {
        /// <summary>
        /// The set of assets defined by this collection.
        /// </summary>
        public IReadOnlyList<T> Assets { get => _assets; }

        /// <summary>
        /// Assets hands out this same array as a read-only view, so callers can't resize it, but it
        /// isn't copied.
        /// </summary>
        [SerializeField] T[] _assets; // Readonly/IList is incompatible with Unity serialization, so use an array instead.
    }
}
