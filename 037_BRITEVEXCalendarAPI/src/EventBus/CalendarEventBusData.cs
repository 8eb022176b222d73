/*
 * Defines the string names the calendar uses on the event bus: one constant named as the topic and
 * fifteen others. Every value starts with "BRITEVEX.".
 */
namespace BRITEVEX.Calendar.API.EventBus
{
    public class CalendarEventBusData
    {
        /// <summary>
        /// Because these are const, their values are compiled into each assembly that references
        /// them. Changing a value requires rebuilding those assemblies, or they keep the old
        /// string.
        /// </summary>
        public const string CalendarTopic = "BRITEVEX.Calendar";
        public const string CalendarComponentInitialized = "BRITEVEX.CalendarComponentInitialized";
        public const string CalendarButtonPressed = "BRITEVEX.CalendarButtonPressed";
        public const string CalendarAssetsAreLoaded = "BRITEVEX.CalendarAssetsAreLoaded";
        public const string StartMiniGameAnim = "BRITEVEX.StartMiniGameAnim";
        public const string FinishedMiniGameAnim = "BRITEVEX.FinishedMiniGameAnim";
        public const string FailedMiniGameAnim = "BRITEVEX.FailedMiniGameAnim";
        public const string CalendarUpdated = "BRITEVEX.CalendarUpdated";
        public const string CalendarAfterPurchase = "BRITEVEX.CalendarAfterPurchase";
        public const string CalendarClosed = "BRITEVEX.CalendarClosed";
        public const string CalendarErrorOccured = "BRITEVEX.CalendarErrorOccured";
        /// <summary>
        /// This value has "Calendar" inserted after the prefix, unlike the constant's name, so code
        /// should use the constant rather than rebuild the string from the name.
        /// </summary>
        public const string FunPointsBalanceUpdate = "BRITEVEX.CalendarFunPointsBalanceUpdate";
        public const string CalendarAverageTotalBetUpdated = "BRITEVEX.CalendarAverageTotalBetUpdated";
        public const string UpdateGameManiaStateForCurrentDay = "BRITEVEX.UpdateGameManiaStateForCurrentDay";
        public const string CheckIfAverageTotalBetAvailable = "BRITEVEX.CheckIfAverageTotalBetAvailable";
        public const string RestoredMiniGameUnavailable = "BRITEVEX.RestoredMiniGameUnavailable";
    }
}
