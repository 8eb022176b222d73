// Posts a chat text, sticker or status to the wall server.
using System.Threading.Tasks;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Model.Stickers;

namespace BRITEVEX.Wall.WallApi
{
    public interface ISendingWallMessageApi
    {
        Task<SendingWallMessageResponseDto> SendWallTextMessage(InputRawMessageModel model);

        Task<SendingWallMessageResponseDto> SendWallStickerMessage(StickerRawMessageModel model);

        Task<SendingWallMessageResponseDto> SendWallStatusMessage(OutputRawStatusMessageModel model);

        Task<SendingWallMessageResponseDto> SendWallStatusMessageWithoutUnreadCounter(OutputRawStatusMessageWithoutUnreadCounterModel model);
    }
}
