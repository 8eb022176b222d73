/*
 * Sends four kinds of outgoing wall message: text, sticker, status, and status without unread
 * counter. Each method first asks InputRawMessageModelBuilder for a raw model. If the builder
 * returns that type's Empty sentinel, the method logs an error and returns a completed task
 * without calling the API. Otherwise it calls the matching ISendingWallMessageApi method inside an
 * execution block whose strategy returns a new SendingWallMessageResponseDto on a recoverable
 * exception. The built block is returned as a plain Task.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;
using BRITEVEX.Wall.Model.Stickers;
using BRITEVEX.Wall.WallApi;
using XLog;

namespace BRITEVEX.Wall.Service
{
    public class SendingWallMessageService : ISendingWallMessageService
    {
        private readonly ISendingWallMessageApi _sendingWallMessageApi;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly InputRawMessageModelBuilder _inputRawMessageBuilder;

        public SendingWallMessageService(ISendingWallMessageApi sendingWallMessageApi, IExecutionStrategies executionStrategies, InputRawMessageModelBuilder inputRawMessageBuilder)
        {
            _sendingWallMessageApi = sendingWallMessageApi;
            _executionStrategies = executionStrategies;
            _inputRawMessageBuilder = inputRawMessageBuilder;
        }

        /// <summary>
        /// When the text model cannot be built, the returned task is already complete, so awaiting
        /// it finishes normally even though nothing was sent.
        /// </summary>
        public Task SendTextMessage(string textBody, string wallId)
        {
            InputRawMessageModel textModel = _inputRawMessageBuilder.BuildText(textBody, wallId);
            if (textModel == InputRawMessageModel.Empty)
            {
                Log.Error("Failed to send text message, because textModel is Empty");
                return Task.CompletedTask;
            }

            // A recoverable exception is absorbed into a new empty response DTO, and because the
            // method returns a plain Task, that DTO is not exposed to the caller.
            return Exec.AsyncBlock(() => _sendingWallMessageApi.SendWallTextMessage(textModel))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, new SendingWallMessageResponseDto()))
                .Build();
        }

        public Task SendStickerMessage(string assetId, string wallId)
        {
            StickerRawMessageModel stickerModel = _inputRawMessageBuilder.BuildSticker(assetId, wallId);
            if (stickerModel == StickerRawMessageModel.Empty)
            {
                Log.Error("Failed to send sticker message, because stickerModel is Empty");
                return Task.CompletedTask;
            }

            return Exec.AsyncBlock(() => _sendingWallMessageApi.SendWallStickerMessage(stickerModel))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, new SendingWallMessageResponseDto()))
                .Build();
        }

        public Task SendStatusMessage(string assetId, string wallId)
        {
            OutputRawStatusMessageModel changeStatusModel = _inputRawMessageBuilder.BuildSendStatusModel(assetId, wallId);
            if (changeStatusModel == OutputRawStatusMessageModel.Empty)
            {
                Log.Error("Failed to send status message, because changeStatusModel is Empty");
                return Task.CompletedTask;
            }

            return Exec.AsyncBlock(() => _sendingWallMessageApi.SendWallStatusMessage(changeStatusModel))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, new SendingWallMessageResponseDto()))
                .Build();
        }

        /// <summary>
        /// Follows the same steps as SendStatusMessage, but builds and sends the variant model
        /// through separate builder and API methods, so the two status paths can be changed
        /// independently.
        /// </summary>
        public Task SendStatusMessageWithoutUnreadCounter(string assetId, string wallId)
        {
            var changeStatusModel = _inputRawMessageBuilder.BuildSendStatusWithoutUnreadCounterModel(assetId, wallId);
            if (changeStatusModel == OutputRawStatusMessageWithoutUnreadCounterModel.Empty)
            {
                Log.Error("Failed to send status message without unread counter, because changeStatusModel is Empty");
                return Task.CompletedTask;
            }

            return Exec.AsyncBlock(() => _sendingWallMessageApi.SendWallStatusMessageWithoutUnreadCounter(changeStatusModel))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, new SendingWallMessageResponseDto()))
                .Build();
        }

        /// <summary>
        /// A static logger shared by all the Empty-model error paths; the type's static
        /// initialization sets it before any method can use it.
        /// </summary>
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(SendingWallMessageService));
    }
}
