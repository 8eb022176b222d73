/*
 * Three string constants for event names, so code elsewhere can reference them instead of
 * repeating the literals.
 */
namespace BRITEVEX.Cashback.API
{
    public class CashbackEvent
    {
        public const string CashbackStatusUpdated = "CashbackStatusUpdated";

        public const string GetCashbackModelCommand = "GetCashbackModelCommand";

        public const string GetCashbackInSlotController = "GetCashbackInSlotController";
    }
}
