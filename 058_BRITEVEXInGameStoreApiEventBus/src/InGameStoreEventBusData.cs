/*
 * Holds the string names of the in-game store's topic and events. Every name carries the
 * "BRITEVEX." prefix, and publishers and subscribers share these constants instead of retyping the
 * literals.
 */
namespace BRITEVEX.InGameStore.Api.EventBus
{
    public class InGameStoreEventBusData
    {
        /// <summary>
        /// Because these are const, their values are copied into calling assemblies at build time,
        /// so a changed string only reaches callers that are rebuilt.
        /// </summary>
        public const string InGameStoreTopic = "BRITEVEX.InGameStoreTopic";
        public const string InitInGameStore = "BRITEVEX.InitInGameStore";
        public const string ShowInGameStore = "BRITEVEX.ShowInGameStore";
        public const string InGameStoreClosed = "BRITEVEX.InGameStoreClosed";
        public const string InGameStoreCriticalError = "BRITEVEX.InGameStoreCriticalError";
        public const string GameManiaBought = "BRITEVEX.GameManiaBought";
        public const string MinFunPointsPrice = "BRITEVEX.MinFunPointsPrice";
        public const string CheckAvailablePrice = "BRITEVEX.CheckAvailablePrice";
        public const string CalculatedAvailablePrice = "BRITEVEX.CalculatedAvailablePrice";
        public const string CalculatedDiscount = "BRITEVEX.CalculatedDiscount";
        /// <summary>
        /// Shares the "BRITEVEX." prefix with the other names, so identifiers stay unique across the
        /// shared bus.
        /// </summary>
        public const string OpenCalendarAndStore = "BRITEVEX.OpenCalendarAndStore";
        
    }
}
