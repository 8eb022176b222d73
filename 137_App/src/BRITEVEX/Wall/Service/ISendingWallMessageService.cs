// Posts to the clan wall: chat text, a sticker, a status (with or without the unread counter).
using System.Threading.Tasks;

namespace BRITEVEX.Wall.Service
{
    public interface ISendingWallMessageService
    {
        Task SendTextMessage(string textBody, string wallId);

        Task SendStickerMessage(string assetId, string wallId);

        Task SendStatusMessage(string assetId, string wallId);

        Task SendStatusMessageWithoutUnreadCounter(string assetId, string wallId);
    }
}
