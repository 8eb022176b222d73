/*
 * Loads reward icon streams once for every milestone of a dash points state, wraps each stream in
 * an image node, and serves the nodes by reward type, milestone index and bundle id. PrecacheNodes
 * fetches the distinct free and premium bundle ids through the dynamic assets service and stores
 * one node per reward under a composed id. Dispose releases every node and empties the cache,
 * which must happen before PrecacheNodes is called again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BRITEVEX.DashPoints.API.Enum;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.DynamicAssets.API;
using Linq.Extras;
using Monosyne.Components;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.Dashes.Bar
{
    public class DashesBarScrollItemImagesProvider : IDashesBarScrollItemImagesProvider
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly Monosyne.Game _game;
        private Dictionary<string, ImageStreamNode> _icons = new Dictionary<string, ImageStreamNode>();

        public DashesBarScrollItemImagesProvider(IDynamicAssetsService dynamicAssetsService, Monosyne.Game game)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _game = game;
        }

        public async System.Threading.Tasks.Task PrecacheNodes(DashPointsStateModel model, System.Threading.CancellationToken stopToken)
        {
            // Refuses to load over a filled cache; callers must call Dispose first, which empties
            // the dictionary.
            if (_icons.Count > 0) throw new InvalidOperationException("Please clear before loading more streams");

            // Free and premium bundle ids are merged and deduplicated, so each stream is requested
            // only once.
            var bundleIds = model.Milestones.Select(m => m.FreeReward.BundleId).Concat(model.Milestones.Select(m => m.PremiumReward.BundleId)).DistinctBy(id => id).ToArray();
            var streams = await _dynamicAssetsService.GetMediaAssetsWithCache(model.BundlesAssetId, bundleIds, stopToken);
           

            foreach (var milestone in model.Milestones)
            {
                CreateIconNodeForReward(milestone.FreeReward, milestone.MilestoneIndex, streams);
                CreateIconNodeForReward(milestone.PremiumReward, milestone.MilestoneIndex, streams);
            }
        }

        private void CreateIconNodeForReward(DashPointsRewardModel model, int milestoneIndex, Dictionary<string, Stream> streams)
        {
            // Skips empty rewards, blank bundle ids and ids that came back with no stream, so
            // TryGetImageNode simply returns false for those rewards.
            if (model != DashPointsRewardModel.Empty && !string.IsNullOrWhiteSpace(model.BundleId) && streams.TryGetValue(model.BundleId, out Stream s))
            {
                var node = new ImageStreamNode(_game);
                node.SetStream(s);
                
                var id = ComposeNodeId(model.Type, milestoneIndex, model.BundleId);
                node.Id = id;
                // The indexer overwrites instead of throwing if the same id is composed twice.
                _icons[id] = node;
            }
        }

        public void Dispose()
        {
            foreach (var icons in _icons.Values)
            {
                icons.Dispose();
            }
            _icons.Clear();
        }

        public bool TryGetImageNode(DashPointsRewardType type, int milestoneIndex, string bundleId, out ImageStreamNode node)
        {
            return _icons.TryGetValue(ComposeNodeId(type, milestoneIndex, bundleId), out node);
        }
        
        private static string ComposeNodeId(DashPointsRewardType type, int milestoneIndex, string bundleId)
        {
            // Joins the type's string form, the index and the bundle id with no separator;
            // TryGetImageNode composes the same way, so lookups match what was stored.
            return type + milestoneIndex.ToString() + bundleId;
        }
    }
}
