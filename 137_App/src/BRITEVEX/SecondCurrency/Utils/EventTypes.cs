namespace BRITEVEX.SecondCurrency.Utils
{
    /// <summary>
    /// The event types of pushed balance updates ("ips.balance.update") that the balance service applies silently.
    /// </summary>
    public static class EventTypes
    {
        public const string PlatformBalanceUpdate = "PLATFORM_BALANCE_UPDATE";
        public const string NewDayBalanceUpdate = "NEW_DAY_BALANCE_UPDATE";
    }
}
