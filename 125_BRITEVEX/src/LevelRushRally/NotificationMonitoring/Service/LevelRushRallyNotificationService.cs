/*
 * Turns two kinds of incoming messages into .NET events. The constructor subscribes to the start
 * and success message types, and each handler passes the received DTO straight to the matching
 * event. Both subscriptions are held in one composite, so Dispose ends them together.
 */
using System;
using BRITEVEX.LevelRushRally.Common.Service.Dto;
using Core.Utils;
using Monosyne.Ext;
using BRITEVEX.Viper.Extensions.Messaging;
using Messaging;

namespace BRITEVEX.LevelRushRally.NotificationMonitoring.Service
{
    #region LevelRushRallyNotificationService
    public class LevelRushRallyNotificationService : ILevelRushRallyNotificationService, IDisposable
    {
        /// <summary>
        /// Message type keys passed to Subscribe; a message reaches a handler only when its type
        /// string matches exactly.
        /// </summary>
        public const string LevelRushStartMessageType = "levelRush.v2.started";
        public const string LevelRushSuccessMessageType = "levelRush.v2.succeed";

        private IDisposable _messagingSubs;

        public LevelRushRallyNotificationService(IMessagingService messagingService)
        {
            _messagingSubs = new CompositeDisposable(
                messagingService.Subscribe<LevelRushRallyChallengeDto>(HandleChallengeStartedMessage, LevelRushStartMessageType),
                messagingService.Subscribe<LevelRushRallyChallengeSucceedDto>(HandleChallengeSucceedMessage, LevelRushSuccessMessageType)
            );
        }

        /// <summary>
        /// Initialised with empty handlers so the events can be raised without a null check even
        /// when nobody listens.
        /// </summary>
        public event Action<LevelRushRallyChallengeDto> ChallengeStarted = _ => { };
        public event Action<LevelRushRallyChallengeSucceedDto> ChallengeSucceed = _ => { };

        public void Dispose()
        {
            _messagingSubs.DisposeIfNotNull();
            _messagingSubs = null;
        }

        private bool HandleChallengeStartedMessage(LevelRushRallyChallengeDto dto)
        {
            ChallengeStarted(dto);
            return true;
        }

        private bool HandleChallengeSucceedMessage(LevelRushRallyChallengeSucceedDto dto)
        {
            ChallengeSucceed(dto);
            return true;
        }
    }
    #endregion
}
