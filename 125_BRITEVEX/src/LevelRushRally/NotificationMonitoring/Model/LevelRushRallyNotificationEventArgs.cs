/*
 * Read-only notification record holding a type and two payloads. The interactor fills only the
 * payload that matches the type and leaves the other null.
 */
using BRITEVEX.LevelRushRally.Common.Service.Dto;

namespace BRITEVEX.LevelRushRally.NotificationMonitoring.Model
{
    public class LevelRushRallyNotificationEventArgs
    {
        public LevelRushRallyNotificationEventArgs(LevelRushRallyNotificationType type,
            LevelRushRallyChallengeDto challengeState,
            LevelRushRallyChallengeSucceedDto succeedDto)
        {
            Type = type;
            ChallengeState = challengeState;
            SucceedState = succeedDto;
        }

        public LevelRushRallyNotificationType Type { get; }

        public LevelRushRallyChallengeDto ChallengeState { get; }

        public LevelRushRallyChallengeSucceedDto SucceedState { get; }
    }
}
