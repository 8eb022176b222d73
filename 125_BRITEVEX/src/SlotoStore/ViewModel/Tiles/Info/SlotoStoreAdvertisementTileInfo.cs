/*
 * Immutable description of an advertisement tile: its type, user message, image stream and video
 * URL.
 */
using System.IO;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.SlotoStore.ViewModel.Tiles.Info
{
    public class SlotoStoreAdvertisementTileInfo
    {
        public readonly SlotoStoreAdvertisementType Type;
        public readonly UserMessageModel UserMessage;
        public readonly Stream ImageStream;
        public readonly string VideoUrl;

        /// <summary>
        /// A single shared placeholder with Unknown type, no message, Stream.Null and an empty URL;
        /// SlotoStoreTileContent.Empty reuses it.
        /// </summary>
        public static readonly SlotoStoreAdvertisementTileInfo Empty = new SlotoStoreAdvertisementTileInfo(SlotoStoreAdvertisementType.Unknown, null, Stream.Null, string.Empty);

        public SlotoStoreAdvertisementTileInfo(SlotoStoreAdvertisementType type, UserMessageModel userMessage, Stream imageStream, string videoUrl)
        {
            Type = type;
            UserMessage = userMessage;
            ImageStream = imageStream;
            VideoUrl = videoUrl;
        }
    }
}
