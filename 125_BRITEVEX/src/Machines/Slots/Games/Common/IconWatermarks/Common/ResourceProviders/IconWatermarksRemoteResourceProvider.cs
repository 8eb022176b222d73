/*
 * Uses the same three-set scheme as the asset service provider but is fed by remote assets.
 * PrepareUpdatedWatermarks asks the remote assets handler to fetch the tag named by the watermark
 * key, then creates the scene resource at the given path once per reel engine and wraps each
 * instance. UpdateWatermarks promotes the prepared set to current and keeps the replaced set until
 * the next swap or Dispose, and Dispose releases all three sets.
 */
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;
using Monosyne.Scene.V3;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using ContentSystem.Scenes;
using SF.Common.Logging;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders
{
    public class IconWatermarksRemoteResourceProvider : IIconWatermarksInnerResourceProvider, IDisposable
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly Logger _log;
        private readonly IconWatermarksRemoteResourceWrapper _remoteResourceWrapper;
        private readonly int _reelEngineCount;
        private AbstractNode[] _watermarkNodes;
        private AbstractNode[] _preparedWatermarkNodes;
        private AbstractNode[] _watermarkNodesPostponedToDispose;
        /// <summary>
        /// Key of the last set that was prepared; new keys are compared against it so the same key
        /// is not fetched or built twice.
        /// </summary>
        private string _watermarkName = null;
        private bool _hasPreparedUpdatedWatermarks = false;

        public bool HasResources
        {
            // False before any set is current or when any node is null. An empty set, from a reel
            // engine count of zero, counts as true.
            get { return _watermarkNodes?.All(node => node != null) ?? false; }
        }

        public IconWatermarksRemoteResourceProvider(int reelEngineCount,
                                                    IconWatermarksRemoteResourceWrapper remoteResourceWrapper,
                                                    IRemoteAssetsHandler assetsHandler,
                                                    Logger log)
        {
            _reelEngineCount = reelEngineCount;
            _remoteResourceWrapper = remoteResourceWrapper;
            _assetsHandler = assetsHandler;
            _log = log;
        }

        public AbstractNode GetWatermark(int reelEngineId)
        {
            return _watermarkNodes?[reelEngineId];
        }

        public async Task<bool> PrepareUpdatedWatermarks(string watermarkKey, string resourcePath, SceneFactory sceneFactory, CancellationToken cancellationToken)
        {
            // Unlike the asset service provider, a key equal to the last prepared one returns
            // false, the same result as an empty key, so the result alone does not tell these
            // cases apart from a failed fetch.
            if (String.IsNullOrEmpty(watermarkKey) || _watermarkName == watermarkKey)
            {
                return false;
            }

            // The key and the prepared flag are set only once the prepared set has been created.
            if (await _assetsHandler.RequestAndWait(watermarkKey, cancellationToken) == false)
            {
                _log.Error(LogCategory.Machine, $"There is no icon watermark asset tag with id '{watermarkKey}'. " +
                                                $"Resource provider will not update watermark resource on asset '{watermarkKey}'");
                return false;
            }

            if (cancellationToken.IsCancellationRequested)
            {
                return false;
            }

            // A prepared set that was never swapped in is disposed before it is replaced, so
            // preparing twice without an update leaves no live orphan nodes.
            DisposeWatermarkNodes(_preparedWatermarkNodes);
            _preparedWatermarkNodes = CreateWatermarkNodes(watermarkKey, resourcePath, sceneFactory);
            _watermarkName = watermarkKey;
            _hasPreparedUpdatedWatermarks = true;

            return true;
        }

        public void UpdateWatermarks()
        {
            if (_hasPreparedUpdatedWatermarks == false)
            {
                return;
            }

            _hasPreparedUpdatedWatermarks = false;

            // Disposes the set retired by the previous swap and retires the current set. It then
            // promotes the prepared set and clears that field so Dispose does not reach the same
            // nodes through two fields.
            DisposeWatermarkNodes(_watermarkNodesPostponedToDispose);
            _watermarkNodesPostponedToDispose = _watermarkNodes;

            _watermarkNodes = _preparedWatermarkNodes;
            _preparedWatermarkNodes = null;
        }

        public void Dispose()
        {
            DisposeWatermarkNodes(_watermarkNodesPostponedToDispose);
            DisposeWatermarkNodes(_watermarkNodes);
            DisposeWatermarkNodes(_preparedWatermarkNodes);

            _watermarkNodesPostponedToDispose = _watermarkNodes = _preparedWatermarkNodes = null;
        }

        private AbstractNode[] CreateWatermarkNodes(string watermarkKey, string resourcePath, SceneFactory sceneFactory)
        {
            var watermarkNodes = new AbstractNode[_reelEngineCount];
            for (int reelEngineIndex = 0; reelEngineIndex < watermarkNodes.Length; reelEngineIndex++)
            {
                // A separate instance is created from the resource path for every reel engine and
                // handed to the wrapper with the key and engine index; with two engines the
                // factory is called twice.
                var baseWatermarkNode = sceneFactory.CreateAndInitialize<AbstractNode>(resourcePath);
                watermarkNodes[reelEngineIndex] = _remoteResourceWrapper.CreateWrappedIconWatermark(watermarkKey, reelEngineIndex, baseWatermarkNode);
            }

            return watermarkNodes;
        }

        private static void DisposeWatermarkNodes(AbstractNode[] watermarkNodes)
        {
            if (watermarkNodes == null)
            {
                return;
            }

            foreach (var watermarkNode in watermarkNodes)
            {
                if (watermarkNode != null && watermarkNode.IsDisposed == false)
                {
                    watermarkNode.Dispose();
                }
            }
        }
    }
}
