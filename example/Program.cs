using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Calviren.Example
{
    /// <summary>
    /// An asset of the example's own.
    /// </summary>
    public class Item : ScriptableObject
    {
    }

    /// <summary>
    /// A manifest listing the example's items.
    /// </summary>
    public class ItemManifest : AssetManifest<Item>
    {
    }

    /// <summary>
    /// A container embedding the example's items as sub-assets.
    /// </summary>
    [SubAssetEditorMetadata("Items", "Add Item")]
    public class ItemContainer : SubAssetContainer<Item>
    {
        /// <summary>
        /// The number of sub-assets this container holds.
        /// </summary>
        public int Count { get => SubAssets.Count; }
    }

    /// <summary>
    /// A logger of the example's own.
    /// </summary>
    public class ExampleLogger : Logger
    {
    }

    /// <summary>
    /// A scene whose initialization runs on the thread pool.
    /// </summary>
    public class Scene : IAsyncInitializable
    {
        /// <summary>
        /// If true, the scene has finished initializing.
        /// </summary>
        public bool Initialized { get; private set; }

        /// <summary>
        /// Switches to the thread pool, then marks the scene initialized.
        /// </summary>
        public async UniTask Initialize(CancellationToken cancellationToken = new CancellationToken())
        {
            // Everything after this await runs on a pool thread, so Initialized is set off the
            // caller's thread; Main sees it true only because it awaits Initialize.
            await UniTask.SwitchToThreadPool();
            Initialized = true;
        }
    }

    /// <summary>
    /// Does the host's part for each job of the packages: usage is Example &lt;size in bytes&gt; &lt;text&gt; &lt;log level&gt;.
    /// </summary>
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            // Exactly three arguments are required; any other count exits with code 1 before
            // anything runs.
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: example <size in bytes> <text> <log level>");
                return 1;
            }

            // Only argument, format and overflow errors become exit code 1. long.Parse raises the
            // last two for a size that is not a number or does not fit a long.
            try
            {
                Console.WriteLine($"size: {StringUtility.NicifyMemorySize(long.Parse(args[0]))}");

                // Aes.Create makes a fresh random key and IV, so the cipher differs on each run,
                // and decryption must reuse this same key and IV.
                using (var aes = Aes.Create())
                {
                    var cipher = CryptoUtility.EncryptToBytes(args[1], aes);
                    Console.WriteLine($"encrypted: {cipher.Length} bytes");
                    Console.WriteLine($"decrypted: {CryptoUtility.DecryptFromBytes(cipher, aes.Key, aes.IV)}");
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
            {
                Console.Error.WriteLine(e.Message);
                return 1;
            }

            // The match ignores case, so "error" parses as well as "Error".
            if (!EnumUtility<LogLevel>.TryParse(args[2], out var level, StringComparison.OrdinalIgnoreCase))
            {
                Console.Error.WriteLine($"unknown log level '{args[2]}'; one of: {string.Join(", ", EnumUtility<LogLevel>.Names)}");
                return 1;
            }
            Console.WriteLine($"level: {level}, index {EnumUtility<LogLevel>.IndexOf(level)}, name {EnumUtility<LogLevel>.GetName(level)}, "
                + $"next {EnumUtility<LogLevel>.Next(level)}, prev {EnumUtility<LogLevel>.Prev(level)}, of {EnumUtility<LogLevel>.Count}");

            var logger = new ExampleLogger();
            // The level is static and is set before logging, so the loop below shows which levels
            // it lets through.
            Logger.LogLevel = level;
            using (new Logger.DomainScope("example"))
            {
                foreach (var each in EnumUtility<LogLevel>.Values)
                {
                    logger.Log(each, $"message at {each}", null, null);
                }
                string caught = null;
                // The handler is set after the loop so those messages still reach the console;
                // squelch keeps the next one off it.
                Logger.InterceptHandler = (LogLevel _, string msg, string _, UnityEngine.Object _, out bool squelch) =>
                {
                    caught = msg;
                    squelch = true;
                };
                logger.Log(level, "an intercepted message", null, null);
                Console.WriteLine($"intercepted: {caught}");
            }

            var manifest = new ItemManifest();
            Serialize(manifest, "_assets", new[] { new Item(), new Item() });
            Console.WriteLine($"manifest: {manifest.Assets.Count} assets, synchronization {manifest.AutoSynchronization}");

            var container = new ItemContainer();
            Serialize(container, "_subAssets", new[] { new Item(), new Item() });
            var metadata = typeof(ItemContainer).GetCustomAttribute<SubAssetEditorMetadataAttribute>();
            Console.WriteLine($"container: {container.Count} sub-assets, shown as '{metadata.Name}' with button '{metadata.ButtonTitle}'");

            var scene = new Scene();
            Console.WriteLine($"scene initialized: {scene.Initialized}");
            await scene.Initialize();
            Console.WriteLine($"scene initialized: {scene.Initialized}");
            return 0;
        }

        /// <summary>
        /// Fills a private [SerializeField] field of an asset, as Unity's serializer does when it loads the asset.
        /// </summary>
        static void Serialize(ScriptableObject asset, string field, object value)
        {
            // GetField never returns private fields of a base type, so each base is searched in
            // turn. If no [SerializeField] field has the name, nothing is set.
            for (var type = asset.GetType(); type != null; type = type.BaseType)
            {
                var info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (info != null && info.IsDefined(typeof(SerializeField)))
                {
                    info.SetValue(asset, value);
                    return;
                }
            }
        }
    }
}
