/*
 * Loads one machine's room config from the dynamic assets service, using the bundle key
 * social_lift_game_id_{machineId}, and passes the values to the builder. The four required values
 * (background URL, screen URL, slots teams and map config) are awaited one after another. The
 * first missing one logs an error and returns null before any later fetch runs. The progress and
 * loading image types are optional and fall back to an empty string and "Gold". The builder can
 * still return null if its own checks fail.
 */
using BRITEVEX.DynamicAssets.API;
using System.Threading.Tasks;
using BRITEVEX.SocialLift.Room.Model.Dto;
using BRITEVEX.SocialLift.Room.Model.ModelBuilder;
using Linq.Extras;

namespace BRITEVEX.SocialLift.Room.Model.ModelProvider
{
    public class RoomConfigModelProvider : IRoomConfigModelProvider
    {
        private readonly IRoomConfigModelBuilder _builder;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        /// <summary>
        /// Used only when the loading_image_type asset comes back null.
        /// </summary>
        private readonly string _defaultLoadingImageType = "Gold";

        public RoomConfigModelProvider(IRoomConfigModelBuilder builder, IDynamicAssetsService dynamicAssetsService)
        {
            _builder = builder;
            _dynamicAssetsService = dynamicAssetsService;
        }

        public async Task<RoomModel> GetModel(int machineId)
        {
            var backgroundUrl = await _dynamicAssetsService.GetMediaUrlAssetWithCache($"social_lift_game_id_{machineId}", "background_url");
            if (backgroundUrl.IsNullOrEmpty())
            {
                Log.Error($"Social lift: Assets service: GetAssets social_lift_game_id_{machineId} name background_url IsNullOrEmpty.");
                return null;
            }
            
            var screenUrl = await _dynamicAssetsService.GetMediaUrlAssetWithCache($"social_lift_game_id_{machineId}", "screen_url");
            if (screenUrl.IsNullOrEmpty())
            {
                Log.Error($"Social lift: Assets service: GetAssets social_lift_game_id_{machineId} name screen_url IsNullOrEmpty.");
                return null;
            }

            // The teams value is read through the same media-URL getter as the URLs and is checked
            // against the known team types later, in the builder.
            var slotsTeams = await _dynamicAssetsService.GetMediaUrlAssetWithCache($"social_lift_game_id_{machineId}", "slots_teams");
            if (slotsTeams.IsNullOrEmpty())
            {
                Log.Error($"Social lift: Assets service: GetAssets social_lift_game_id_{machineId} name slots_teams IsNullOrEmpty.");
                return null;
            }

            // The map config is deserialized into RoomMapConfigDto; only a null result is rejected
            // here, so its cell arrays are not checked.
            var roomMapConfig = await _dynamicAssetsService.GetObjectAssetWithCache<RoomMapConfigDto>($"social_lift_game_id_{machineId}", "room_map_config");
            if (roomMapConfig == null)
            {
                Log.Error($"Social lift: Assets service: GetAssets social_lift_game_id_{machineId} name room_map_config is null.");
                return null;
            }
            
            // The ?? only replaces null; an empty string from the service is passed on as is.
            var progressType = await _dynamicAssetsService.GetMediaUrlAssetWithCache($"social_lift_game_id_{machineId}", "progress_type") ?? string.Empty;
            var loadingImageType = await _dynamicAssetsService.GetMediaUrlAssetWithCache($"social_lift_game_id_{machineId}", "loading_image_type") ?? _defaultLoadingImageType;

            var roomModel = _builder.Build(backgroundUrl, screenUrl, slotsTeams, roomMapConfig, progressType,
                loadingImageType);

            return roomModel;
        }
        
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("RoomConfigModelProvider");

    }
}
