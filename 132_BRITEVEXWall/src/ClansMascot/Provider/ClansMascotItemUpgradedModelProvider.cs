/*
 * Builds the wall message model for "ClansMascotItemUpgraded" messages. Provide first checks the
 * clan mascot feature, then that a feature info provider exists for it, then the DTO fields. It
 * then runs two lookups in parallel: the asset texts for the initiator and for other users, and
 * the item's display name. Only when both succeed does it pass the users, DTO, assets and name to
 * the model builder. Every failure returns WallMessageModel.Empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.ClansMascot.Model;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Provider;
using Linq.Extras;
using XLog;

namespace BRITEVEX.Wall.ClansMascot.Provider
{
    public class ClansMascotItemUpgradedModelProvider : IWallMessageModelProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotItemUpgradedModelProvider));
       
        private readonly IFeatureProvider _featureProvider;
        private readonly IWallMessageAssetsProvider _mascotAssetsProvider;
        private readonly IWallClansMascotItemUpdatedModelBuilder _mascotItemUpdatedModelBuilder;
        /// <summary>
        /// Chosen once in the constructor from all the injected feature info providers, and null if
        /// none of them can provide the clan mascot feature.
        /// </summary>
        private readonly IWallFeatureInfoProvider _clanMascotInfoProvider;

        public ClansMascotItemUpgradedModelProvider(
            IFeatureProvider featureProvider, 
            IWallMessageAssetsProvider mascotAssetsProvider,
            IWallClansMascotItemUpdatedModelBuilder mascotItemUpdatedModelBuilder, 
            IEnumerable<IWallFeatureInfoProvider> featureInfoProviders)
        {
            _featureProvider = featureProvider;
            _mascotAssetsProvider = mascotAssetsProvider;
            _mascotItemUpdatedModelBuilder = mascotItemUpdatedModelBuilder;
            // When several providers match, FirstOrDefault takes the earliest one in the injected
            // sequence.
            _clanMascotInfoProvider =
                featureInfoProviders.FirstOrDefault(featureInfo => featureInfo.CanProvide(GameFeatureString.ClanMascot));
        }

        public string MessageType => "ClansMascotItemUpgraded";

        public async Task<API.Models.IWallMessageModel> Provide(Dictionary<string, API.Models.WallUserModel> usersInfo, GettingWallMessageDto messageDto, long serverTimestampMs)
        {
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanMascot))
            {
                Log.Error("Failed to build MascotItemUpgradedModel. Feature segment disabled");
                
                return WallMessageModel.Empty;
            }
            
            // Checked before the DTO and before the lookups, so GetMascotItemName never calls
            // through a null provider.
            if (_clanMascotInfoProvider == null)
            {
                Log.Error("Failed to build MascotItemUpgradedModel. FeatureInfoProvider is null.");
                return WallMessageModel.Empty;
            }

            if (!IsDtoValid(messageDto))
                return WallMessageModel.Empty;
            
            // Both tasks are started before either is awaited, so the asset fetch and the name
            // lookup overlap. WhenAll waits for both, and an exception from either propagates from
            // the await.
            var prepareAssetsTask = 
                _mascotAssetsProvider.PrepareAssets(messageDto, new[] { "MascotItemUpgradeInitiatorText", "MascotItemUpgradeOthersText" }, false);

            var getMascotItemNameTask = GetMascotItemName(messageDto.payload.mascotItemId);

            await Task.WhenAll(prepareAssetsTask, getMascotItemNameTask);
            
            // Reading Result here does not block, because WhenAll has already completed both
            // tasks.
            if (prepareAssetsTask.Result == null || prepareAssetsTask.Result == WallMessageAssetsModel.Empty)
            {
                Log.Error("Failed to build MascotItemUpgradedModel. PrepareAssetsTask result is null or empty.");
                return WallMessageModel.Empty;
            }

            // GetMascotItemName returns an empty string when the provider had no info. This check
            // therefore covers both a missing item and an item without a name.
            if (getMascotItemNameTask.Result.IsNullOrEmpty())
            {
                Log.Error("Failed to build MascotItemUpgradedModel. GetMascotItemNameTask result is null or empty.");
                return WallMessageModel.Empty;
            }

            // usersInfo is used only here, where it is passed on to the builder together with the
            // assets and the name.
            return _mascotItemUpdatedModelBuilder.Build(
                usersInfo, messageDto, prepareAssetsTask.Result, getMascotItemNameTask.Result);
        }
        
        /// <summary>
        /// Same checks, in the same order, as the item-received provider. Each check guards the
        /// dereferences made by the one after it.
        /// </summary>
        private bool IsDtoValid(GettingWallMessageDto messageDto)
        {
            if (messageDto == null)
            {
                Log.Error("Failed to build Model. messageDto is null");
                return false;
            }

            if (messageDto.payload == null)
            {
                Log.Error("Failed to build Model. messageDto.payload is null");
                return false;
            }

            if (string.IsNullOrEmpty(messageDto.assetId))
            {
                Log.Error("Failed to build Model. GettingWallMessageDto messageDto.assetId is null or empty.");
                return false;
            }

            if (string.IsNullOrEmpty(messageDto.payload.mascotItemId))
            {
                Log.Error("Failed to build Model. GettingWallMessageDto messageDto.payload.mascotItemId is null or empty.");
                return false;
            }

            return true;
        }

        private async Task<string> GetMascotItemName(string mascotItemId)
        {
            // The info model is disposed when the method returns, and only its name string is
            // kept. The item presenter, by contrast, keeps the view.
            using var model = await _clanMascotInfoProvider.Provide(mascotItemId);

            if (model == null)
            {
                Log.Error("Wall feature mascot item info is null.");
                // An empty string, not null, reports the failure, and Provide's IsNullOrEmpty
                // check treats both alike.
                return string.Empty;
            }

            return model.ItemName;
        }
    }
}
