/*
 * Immutable snapshot of whether card asking is possible, with the remaining cooldown in ticks,
 * which CardTradingService clamps at zero.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Card.Trading.Interactor
{
    internal class TradingState
    {
        public TradingState(TradeAvailability tradeAvailability, long tradingCooldown)
        {
            TradeAvailability = tradeAvailability;
            TradingCooldown = tradingCooldown;
        }

        public TradeAvailability TradeAvailability { get; }
        /// <summary>
        /// Asking needs both Available status and no remaining cooldown, so a positive cooldown
        /// blocks it even when availability reads Available.
        /// </summary>
        public bool AskAvailable => TradeAvailability == TradeAvailability.Available && TradingCooldown <= 0;
        public long TradingCooldown { get; }
    }
}
