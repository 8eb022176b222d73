/*
 * Resolves a received emoji message into a user id and a media URL. After checking the message,
 * its user id and its type, Build asks the dynamic-assets service for the URL stored under that
 * type with the "EmojiUrl" key. Any missing piece is logged and answered with an empty model.
 */
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.SocialLift.Api.Dtos.Compatible;
using XLog;
using BRITEVEX.DynamicAssets.API;
using Linq.Extras;

namespace BRITEVEX.SocialLift.Api.Models.Emoji
{
    public class SocialLiftReceivedEmojiModelBuilder
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;

        private Logger Log
        {
            get { return LogManager.Default.GetLogger("SocialLiftReceivedEmojiModelBuilder"); }
        }

        public SocialLiftReceivedEmojiModelBuilder(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }

        public async Task<SocialLiftReceivedEmojiModel> Build(SocialLiftReceivedEmojiDto dto)
        {
            if (dto == null)
            {
                Log.Error(LogCategory.Feature, "Dto is null.");
                return SocialLiftReceivedEmojiModel.Empty;
            }
            if (dto.userId.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, "UserId is null or empty.");
                return SocialLiftReceivedEmojiModel.Empty;
            }

            if (dto.type.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, "type is null or empty.");
                return SocialLiftReceivedEmojiModel.Empty;
            }
            // The emoji type serves as the asset key. The lookup is awaited, so the returned task
            // completes only after the service answers.
            var emojiUrl =
                await _dynamicAssetsService.GetMediaUrlAssetWithCache(dto.type, "EmojiUrl");

            // A null or empty URL from the service is handled like bad input, so every model that
            // carries a user id also carries a URL.
            if (emojiUrl.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, "url is null or empty.");
                return SocialLiftReceivedEmojiModel.Empty;
            }
            return new SocialLiftReceivedEmojiModel(dto.userId, emojiUrl);
        }
    }
}
