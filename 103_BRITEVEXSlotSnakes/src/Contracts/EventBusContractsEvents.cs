/*
 * Event names shared over the event bus. The board controller subscribes to the pin-position,
 * question-mark level-changed, level-update-immediately, question-mark saved and check-board-ready
 * events. It publishes BoardReady when its build completes and again in reply to CheckBoardReady
 * once initialized.
 */
namespace BRITEVEX.SlotSnakes.Contracts
{
  internal static class EventBusContractsEvents
  {
    public const string SlotSnakeBoardStateOnJoinUpdatedNotification = "SlotSnakeBoardStateOnJoinUpdated";
    public const string SlotSnakeBoardStateUpdatedNotification = "SlotSnakeBoardStateUpdated";
    public const string SlotSnakeBoardRewardedNotification = "SlotSnakeBoardRewarded";
    public const string SlotSnakePinPositionUpdatedNotification = "SlotSnakePinPositionUpdated";
    public const string SocialLiftClosedNotification = "SocialLiftClosed";
    public const string SlotSnakeDicesTimeUpdatedNotification = "SlotSnakeDicesTimeUpdated";
    /// <summary>
    /// Handled as a change made by another user: written into the model and shown without the
    /// level-up animation.
    /// </summary>
    public const string SlotSnakeQmarkLevelUpdateImmediatelyNotification = "SlotSnakeQmarkLevelUpdateImmediately";
    public const string SlotSnakeQmarkLevelChangedNotification = "SlotSnakeQmarkLevelChanged";
    public const string SlotSnakeDicesUpdatedNotification = "SlotSnakeDicesUpdated";
    public const string SlotSnakeQMarkRewardCollectedNotification = "SlotSnakeQMarkRewardCollected";
    public const string SlotSnakeBoardFinishedNotification = "SlotSnakeBoardFinished";
    public const string SlotSnakeConnectorWasUsedNotification = "SlotSnakeConnectorWasUsed";
    public const string SlotSnakeQmarkSavedNotification = "SlotSnakeQmarkSaved";

    /// <summary>
    /// CheckBoardReady and BoardReady form a request and reply pair, so a listener that subscribed
    /// late can still learn that the board is ready.
    /// </summary>
    public const string CheckBoardReadyNotification = "CheckBoardReady";
    public const string BoardReadyNotification = "BoardReady";

    public const string CheckTimerReadyNotification = "CheckTimerReady";
    public const string TimerReadyNotification = "TimerReady";

    public const string SlotSnakeFreeSpinStartedNotification = "SlotSnakeFreeSpinStarted";

    public const string MaasRouteChangedNotification = "MaasRouteChanged";
    public const string RewardFreeSpinNotification = "RewardFreeSpin";

    public const string SetMaasRouteNotification = "SetMaasRoute";
  }
}
