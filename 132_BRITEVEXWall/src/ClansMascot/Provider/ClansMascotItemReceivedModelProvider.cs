/*
 * Builds the wall message model for "ClansMascotItem" messages. Provide checks that the clan
 * mascot feature is enabled and that the DTO carries a payload, an asset id and a mascot item id.
 * It then loads the "ClansMascotItemText" asset and wraps it in a WallClansMascotItemReceivedModel
 * with the DTO's channel, timestamp, message id and item id. Each failed step returns
 * WallMessageModel.Empty. The user map and server timestamp arguments are not used.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.ClansMascot.Model;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Provider;
using XLog;

namespace BRITEVEX.Wall.ClansMascot.Provider
{
    public class ClansMascotItemReceivedModelProvider : IWallMessageModelProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClansMascotItemReceivedModelProvider));
       
        private readonly IFeatureProvider _featureProvider;
        private readonly IWallMessageAssetsProvider _mascotAssetsProvider;
        
        
        public ClansMascotItemReceivedModelProvider(
            IFeatureProvider featureProvider, 
            IWallMessageAssetsProvider mascotAssetsProvider)
        {
            _featureProvider = featureProvider;
            _mascotAssetsProvider = mascotAssetsProvider;
        }

        /// <summary>
        /// The type string this provider exposes through IWallMessageModelProvider for the messages
        /// it builds.
        /// </summary>
        public string MessageType => "ClansMascotItem";

        public async Task<API.Models.IWallMessageModel> Provide(Dictionary<string, API.Models.WallUserModel> usersInfo, GettingWallMessageDto messageDto, long serverTimestampMs)
        {
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanMascot))
            {
                Log.Error("Failed to build Model. Feature segment disabled");
                
                return WallMessageModel.Empty;
            }

            if (!IsDtoValid(messageDto))
                return WallMessageModel.Empty;
            
            // Only the one text name is requested, and it is the same name the item presenter
            // reads for its text.
            var messageAssetsModel = await _mascotAssetsProvider.PrepareAssets(messageDto, new[] { "ClansMascotItemText" }, false);

            // An Empty assets model stops the build here, and no model is returned for the
            // message.
            if (messageAssetsModel == WallMessageAssetsModel.Empty)
                return WallMessageModel.Empty;

            return new WallClansMascotItemReceivedModel(
                messageDto.channel, 
                messageDto.timestampMs,
                messageDto.messageId,
                messageAssetsModel,
                messageDto.payload.mascotItemId);
        }
        
        /// <summary>
        /// The checks run in order, null DTO before payload, so later checks never dereference
        /// null. The first failure is logged and ends validation.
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

            // The item id is required because the item presenter loads the item's view and name by
            // it.
            if (string.IsNullOrEmpty(messageDto.payload.mascotItemId))
            {
                Log.Error("Failed to build Model. GettingWallMessageDto messageDto.payload.mascotItemId is null or empty.");
                return false;
            }

            return true;
        }
    }
}
