/*
 * Relays chase progress messages of one message type from the messaging service to the
 * ProgressUpdated event. The constructor subscribes at once. Unsubscribe or Dispose ends the
 * subscription, and a later Subscribe call starts it again.
 */
#region

using System;
using Messaging;
using Monosyne.Ext;
using BRITEVEX.Viper.Extensions.Messaging;
using BRITEVEX.XHunt.Common.Service.Dto;
using XLog;
using IXHuntNotificationService = BRITEVEX.XHunt.Common.Service.IXHuntNotificationService;

#endregion

namespace BRITEVEX.XHunt.Common.Service
{
    internal class XHuntNotificationService : IXHuntNotificationService, IDisposable
    {
        private const           string          ProgressMessageType = "xhunt.stepsReceived";


        /// <summary>
        /// This field is null exactly while the service is not subscribed. Subscribe tests it so
        /// the service never holds two subscriptions.
        /// </summary>
        private          IDisposable      _subscription;
        /// <summary>
        /// The event starts with a no-op handler that outside code cannot remove, so HandleMessage
        /// can raise it without a null check.
        /// </summary>
        public event Action<XHuntChaseProgressDto> ProgressUpdated = _ => { };

        private readonly IMessagingService                         _messagingService;

        public XHuntNotificationService(IMessagingService messagingService)
        {
            _messagingService = messagingService;
            Subscribe();
        }

        public void Subscribe()
        {
            if (_subscription == null)
            {
                _subscription = _messagingService.Subscribe<XHuntChaseProgressDto>(HandleMessage, ProgressMessageType,
                    MessageReplayMode.Disabled);
            }
        }

        private bool HandleMessage(XHuntChaseProgressDto dto)
        {
            ProgressUpdated(dto);
            return true;
        }

        public void Unsubscribe()
        {
            _subscription.DisposeIfNotNull();
            // Resetting the field to null lets a later Subscribe call create a new subscription.
            _subscription = null;
        }

        public void Dispose()
        {
            Unsubscribe();
        }
    }
}
