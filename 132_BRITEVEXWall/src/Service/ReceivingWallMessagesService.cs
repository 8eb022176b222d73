/*
 * Listens for pushed wall messages. On construction it subscribes to the "wall.messages" topic and
 * turns each incoming DTO into a response model through the building service. It raises
 * MessagesReceived only for models that are neither the Empty nor the WithError sentinel. Dispose
 * sets a flag and releases the token, and the subscribe continuation checks that flag too.
 */
using System;
using System.Threading.Tasks;
using Messaging;
using BRITEVEX.Messaging;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;

namespace BRITEVEX.Wall.Service
{
    public class ReceivingWallMessagesService : IReceivingWallMessagesService
    {
        /// <summary>
        /// Starts with an empty handler so the event can be raised without a null check, even when
        /// nothing has subscribed.
        /// </summary>
        public event Action<GettingWallMessagesResponseModel> MessagesReceived = b => { };

        private readonly IRenvatraMessagingService _messagingService;
        private readonly IWallMessageBuildingService _messageBuildingService;
        private IDisposable _subscriptionToken;
        private bool _disposed;

        public ReceivingWallMessagesService(IRenvatraMessagingService messagingService, IWallMessageBuildingService messageBuildingService)
        {
            _messagingService = messagingService;
            _messageBuildingService = messageBuildingService;

            // The subscription starts in the constructor as async void, so Dispose can run before
            // the token is assigned; the token is then disposed when it arrives.
            Subscribe();
        }

        private async void Subscribe()
        {
            _subscriptionToken = await _messagingService.Messenger.Subscribe<GettingWallMessagesResponseDto>(
                "wall.messages",
                HandleNewMessage);
            if (_disposed) _subscriptionToken?.Dispose();
        }

        private async Task HandleNewMessage(Message<GettingWallMessagesResponseDto> messageInfo)
        {
            var model = await _messageBuildingService.CreateModel(messageInfo.Payload);
            // Failed or empty builds are dropped here without notifying listeners.
            if (model != GettingWallMessagesResponseModel.Empty && model != GettingWallMessagesResponseModel.WithError)
            {
                MessagesReceived(model);
            }
        }

        public void Dispose()
        {
            _disposed = true;
            _subscriptionToken?.Dispose();
        }
    }
}
