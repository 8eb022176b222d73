/*
 * Logs analytics events for the elevator mini game's grab-and-go click, keep-playing, leave and
 * extra-pick actions. Each public method reads the current Bonus currency balance and the game
 * level and turns both into strings. It then builds the matching event through ES and hands it to
 * the analytics logger.
 */
namespace BRITEVEX.ElevatorMiniGame.Game.Analytics
{
    using BRITEVEX.Analytics;
    using BRITEVEX.Analytics.EventStreaming.Events;
    using BRITEVEX.ElevatorMiniGame.Game.Common.Storage;
    using BRITEVEX.Payments.API.Model;
    using BRITEVEX.SecondCurrency.API;

    internal class ElevatorMiniGameAnalytics : IElevatorMiniGameAnalytics
    {
        private readonly ISlotomaniaAnalytics _analytics;
        private readonly IElevatorMiniGameStorage _gameStorage;
        private readonly ISecondCurrencyBalanceService _balanceService;

        public ElevatorMiniGameAnalytics(ISlotomaniaAnalytics analytics,
                                         IElevatorMiniGameStorage gameStorage,
                                         ISecondCurrencyBalanceService balanceService)
        {
            _analytics = analytics;
            _gameStorage = gameStorage;
            _balanceService = balanceService;
        }

        /// <summary>
        /// The balance and level are read when this method is called, so the event carries their
        /// values at the moment of logging.
        /// </summary>
        public void LogGrabAndGoClicked()
        {
            string gemsBalance = GetGemsBalance();
            string level = GetLevel();
            var gameEvent = ES.SlotoshowGrabAndGoClickedEvent(gemsBalance, level);
            _analytics.LogEvent(gameEvent);
        }

        public void LogGrabAndGoKeepPlaying(string source)
        {
            string gemsBalance = GetGemsBalance();
            string level = GetLevel();
            var gameEvent = ES.SlotoshowGrabAndGoKeepPlayingEvent(source, gemsBalance, level);
            _analytics.LogEvent(gameEvent);
        }

        public void LogLeaveSlotoShow(string source)
        {
            string gemsBalance = GetGemsBalance();
            string level = GetLevel();
            var gameEvent = ES.SlotoshowLeaveEvent(source, gemsBalance, level);
            _analytics.LogEvent(gameEvent);
        }

        public void LogBuyExtraPick(string source)
        {
            string gemsBalance = GetGemsBalance();
            string level = GetLevel();
            var gameEvent = ES.SlotoshowBuyExtraPickEvent(source, gemsBalance, level);
            _analytics.LogEvent(gameEvent);
        }

        /// <summary>
        /// Reads the Bonus currency from the balance service on every call with nothing cached, so
        /// a balance change just before logging shows up in the event.
        /// </summary>
        private string GetGemsBalance()
        {
            return _balanceService.GetCurrencyBalance(CurrencyId.Bonus).ToString();
        }

        /// <summary>
        /// Reads Level from the stored game state each time, and the event receives it as text.
        /// </summary>
        private string GetLevel()
        {
            return _gameStorage.GameState.Level.ToString();
        }
    }
}
