/*
 * Event names for the event bus, grouped into regions for the saga, saga jackpot and machines
 * topics, which match the three constants in EventBusContractsTopics. Each string value is the
 * constant's name without the Notification suffix. Renaming a constant therefore leaves its string
 * unchanged, and changing a string changes the event name that handlers match.
 */
namespace BRITEVEX.SagaJackpot.Contracts
{
    internal static class EventBusContractsEvents
    {
        #region Saga Topic

        public const string GetSagaDataForJackpotNotification = "GetSagaDataForJackpot";

        #endregion

        #region Saga Jackpot Topic

        public const string CreateSagaJackpotPanelNotification = "CreateSagaJackpotPanel";

        public const string PlayJackpotMiniGameNotification = "PlayJackpotMiniGame";

        public const string RemoveSagaJackpotPanelNotification = "RemoveSagaJackpotPanel";

        public const string StartSagaJackpotRestoringNotification = "StartSagaJackpotRestoring";

        #endregion

        #region Machines Topic

        public const string RefreshDataInPrizePoolRepositoryNotification =
            "RefreshDataInPrizePoolRepository";

        public const string GetAvailableTotalBetsNotification = "GetAvailableTotalBets";

        #endregion
    }
}
