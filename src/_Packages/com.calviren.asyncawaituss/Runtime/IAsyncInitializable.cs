using System.Threading;
using Cysharp.Threading.Tasks;

namespace Calviren
{
    /// <summary>
    /// Defines the behavior of an asynchronously-initializable type. 
    /// </summary> 
    public interface IAsyncInitializable
    {
        /// <summary>
        /// If true, the scene is considered fully initialized and available for gameplay.
        /// </summary>
        bool Initialized { get; }

        /// <summary>
        /// Performs loading of assets and initializes the scene asynchronously.
        /// </summary>
        UniTask Initialize(CancellationToken cancellationToken = new CancellationToken());
    }
}
