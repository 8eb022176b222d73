/*
 * Builds the wall message model for "ClansChallengesProgression" messages, which is the model type
 * the progression item presenter displays. Provide checks the clan mascot feature and validates
 * the DTO. It then loads the assets listed in WallAssetsConst.ClansMascotProgressionAssets and
 * builds the model from the DTO's channel, timestamp, id, amount and feature. A disabled feature,
 * an invalid DTO or an Empty assets model each return WallMessageModel.Empty.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.ClansMascot.Model;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Provider;
using BRITEVEX.ClansChallenges.API.Public;
using XLog;

namespace BRITEVEX.Wall.ClansMascot.Provider
{
    public class ClansMascotProgressionReceivedModelProvider : IWallMessageModelProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotProgressionReceivedModelProvider));

        private readonly IFeatureProvider _featureProvider;
        private readonly IWallMessageAssetsProvider _messageAssetsProvider;
        
        public ClansMascotProgressionReceivedModelProvider(
            IFeatureProvider featureProvider,
            IWallMessageAssetsProvider messageAssetsProvider)
        {
            _featureProvider = featureProvider;
            _messageAssetsProvider = messageAssetsProvider;
        }
        
        public string MessageType => "ClansChallengesProgression";

        public async Task<IWallMessageModel> Provide(
            Dictionary<string, WallUserModel> usersInfo, GettingWallMessageDto messageDto, long serverTimestampMs)
        {
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanMascot))
            {
                Log.Error("Failed to build Model. Feature segment disabled");

                return WallMessageModel.Empty;
            }

            // IsDtoValid logs the specific cause, and this adds a second, general error line.
            if (!IsDtoValid(messageDto))
            {
                Log.Error("Failed to build Model. Because messageDto is invalid");
                return WallMessageModel.Empty;
            }

            // IsDtoValid has already rejected a missing amount, so the 0 fallback is not reached
            // on this path. A present amount of 0 passes through as 0.
            var amount = messageDto.payload.amount.HasValue ? messageDto.payload.amount.Value : 0;

            // The asset names come from a shared constant rather than being listed inline as in
            // the mascot item providers.
            var messageAssetsModel = await _messageAssetsProvider.PrepareAssets(
                messageDto, WallAssetsConst.ClansMascotProgressionAssets);
            
            if (messageAssetsModel == WallMessageAssetsModel.Empty)
                return WallMessageModel.Empty;
            
            return new WallClansMascotProgressionMessageModel(
                messageDto.channel, 
                messageDto.timestampMs, 
                messageDto.messageId, 
                amount,
                messageAssetsModel,
                messageDto.payload.feature);
        }

        private bool IsDtoValid(GettingWallMessageDto messageDto)
        {
            if (messageDto == null)
            {
                Log.Error("Failed to build Model. messageDto is null");
                return false;
            }

            // Only null is rejected here. An empty asset id passes, unlike in the item providers,
            // which use IsNullOrEmpty.
            if (messageDto.assetId == null)
            {
                Log.Error("Failed to build Model. messageDto.assetId is null");
                return false;
            }

            if (messageDto.payload == null)
            {
                Log.Error("Failed to build Model. messageDto.payload is null");
                return false;
            }

            // The check is for a missing amount, not for zero: an amount of 0 passes.
            if (!messageDto.payload.amount.HasValue)
            {
                Log.Error("Failed to build Model. GettingWallMessageDto messageDto.payload.challengeProgressionAmount is 0.");
                return false;
            }

            // Only CompletedChallenges passes, and every other converted feature type fails
            // validation. The model later receives the raw feature string, not this converted
            // value.
            var featureType = messageDto.payload.feature.ConvertToFeatureType();
            if (featureType != ClanChallengesFeatureType.CompletedChallenges)
            {
                Log.Error($"Failed to build Model. GettingWallMessageDto featureType={featureType} is Unknown.");
                return false;
            }
                
            return true;
        }
    }
}
