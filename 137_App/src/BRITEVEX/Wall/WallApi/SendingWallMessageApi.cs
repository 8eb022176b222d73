// Posts to a wall on the wall server ("messages/send"): channel, wall id, message type, time, and the text or asset.
using System.Collections.Generic;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Model.Stickers;

namespace BRITEVEX.Wall.WallApi
{
    public class SendingWallMessageApi : WallServerApiBase, ISendingWallMessageApi
    {
        public SendingWallMessageApi(IGameSession gameSession, IRequestConveyor requestConveyor, IServerCommunicatorBuilder communicatorBuilder)
            : base(gameSession, requestConveyor, communicatorBuilder)
        {
        }

        public Task<SendingWallMessageResponseDto> SendWallTextMessage(InputRawMessageModel model) =>
            Send(model, "textBody", model.TextBody);

        public Task<SendingWallMessageResponseDto> SendWallStickerMessage(StickerRawMessageModel model) =>
            Send(model, "assetId", model.AssetId);

        public Task<SendingWallMessageResponseDto> SendWallStatusMessage(OutputRawStatusMessageModel model) =>
            Send(model, "assetId", model.AssetId);

        public Task<SendingWallMessageResponseDto> SendWallStatusMessageWithoutUnreadCounter(OutputRawStatusMessageWithoutUnreadCounterModel model) =>
            Send(model, "assetId", model.AssetId);

        private Task<SendingWallMessageResponseDto> Send(OutputMessageModelBase model, string field, string value)
        {
            return Post<SendingWallMessageResponseDto>("messages/send", new Dictionary<string, object>
            {
                ["wallId"] = model.WallId,
                ["channel"] = model.Channel,
                ["messageType"] = model.MessageType,
                ["timestampMs"] = model.TimestampMs,
                [field] = value,
            });
        }
    }
}
