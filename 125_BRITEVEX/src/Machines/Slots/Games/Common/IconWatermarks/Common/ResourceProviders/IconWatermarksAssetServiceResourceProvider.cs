/*
 * Loads an icon watermark image from the dynamic asset service and keeps one render node per reel
 * engine built from it. The nodes are held in three sets: the current set that GetWatermark
 * returns, a prepared set waiting to be swapped in, and the set retired by the last swap.
 * PrepareUpdatedWatermarks loads the asset and builds the prepared set, UpdateWatermarks later
 * promotes it, and Dispose releases all three sets. A set that stops being current is disposed
 * only on the following swap, so nodes handed out by GetWatermark stay undisposed through one more
 * update.
 */
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.DynamicAssets.API.Tags;
using XLog;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;
using Monosyne.Scene.V3;
using SF.Common.Logging;
using Monosyne.Renderers;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders
{
    public class IconWatermarksAssetServiceResourceProvider : IIconWatermarksInnerResourceProvider, IDisposable
    {
        private const string IconWatermark = "icon_watermark";

        private readonly IconWatermarksAssetServiceResourceWrapper _iconWatermarksAssetServiceResourceWrapper;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly Logger _logger;
        private readonly int _reelEngineCount;
        private AbstractNode[] _watermarkNodes;
        private AbstractNode[] _preparedWatermarkNodes;
        private AbstractNode[] _watermarkNodesPostponedToDispose;
        private string _watermarkAssetId = null;
        /// <summary>
        /// Set by a successful prepare and cleared by UpdateWatermarks, so calling UpdateWatermarks
        /// twice without a new prepare changes nothing the second time.
        /// </summary>
        private bool _hasPreparedUpdatedWatermarks = false;

        public bool HasResources
        {
            // False before any set is current or when any node is null. With a reel engine count
            // of zero the array is empty, and All yields true.
            get { return _watermarkNodes?.All(node => node != null) ?? false; }
        }

        public IconWatermarksAssetServiceResourceProvider(int reelEngineCount,
                                                          IconWatermarksAssetServiceResourceWrapper iconWatermarksAssetServiceResourceWrapper,
                                                          IDynamicAssetsService dynamicAssetsService,
                                                          Logger logger)
        {
            _reelEngineCount = reelEngineCount;
            _iconWatermarksAssetServiceResourceWrapper = iconWatermarksAssetServiceResourceWrapper;
            _dynamicAssetsService = dynamicAssetsService;
            _logger = logger;
        }

        public AbstractNode GetWatermark(int reelEngineId)
        {
            // Returns null when no set is current; an index outside 0 to reelEngineCount minus one
            // throws.
            return _watermarkNodes?[reelEngineId];
        }

        public async Task<bool> PrepareUpdatedWatermarks(string watermarkKey, string watermarkAssetId, CancellationToken cancellationToken)
        {
            if (String.IsNullOrEmpty(watermarkAssetId))
            {
                return false;
            }

            // A repeated id returns true without loading or rebuilding anything, and the prepared
            // flag keeps whatever value it already had.
            if (_watermarkAssetId == watermarkAssetId)
            {
                return true;
            }

            var watermarkStream = await _dynamicAssetsService.GetMediaAssetWithCache(watermarkAssetId, IconWatermark, cancellationToken);
            if (watermarkStream == null)
            {
                _logger.Error(LogCategory.Machine, $"There is no icon watermark asset by id '{watermarkAssetId}'. " +
                                                   $"Resource provider will not update watermark resource on asset '{watermarkAssetId}'");
                return false;
            }

            if (cancellationToken.IsCancellationRequested)
            {
                return false;
            }

            // An earlier prepared set that was never swapped in is disposed before it is replaced,
            // so repeated prepares without an update leave no live orphan nodes.
            DisposeWatermarkNodes(_preparedWatermarkNodes);
            _preparedWatermarkNodes = CreateWatermarkNode(watermarkKey, watermarkStream);

            // The id is recorded only after the load succeeded, so a failed or cancelled load is
            // retried by a later call with this id.
            _watermarkAssetId = watermarkAssetId;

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

            // The order matters. The set retired last time is disposed first, then the current set
            // takes its place, then the prepared set becomes current and its field is cleared so
            // Dispose does not reach it through two fields.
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

        private AbstractNode[] CreateWatermarkNode(string key, System.IO.Stream stream)
        {
            var watermarkNodes = new AbstractNode[_reelEngineCount];
            for (var reelEngineIndex = 0; reelEngineIndex < watermarkNodes.Length; reelEngineIndex++)
            {
                watermarkNodes[reelEngineIndex] = _iconWatermarksAssetServiceResourceWrapper.CreateWrappedIconWatermark(key, reelEngineIndex, stream);
            }

            return watermarkNodes;
        }

        /// <summary>
        /// Skips null entries and nodes that already report being disposed, so calling it twice on
        /// the same set does no harm.
        /// </summary>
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
