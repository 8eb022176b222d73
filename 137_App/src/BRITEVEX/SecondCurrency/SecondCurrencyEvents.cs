namespace BRITEVEX.SecondCurrency
{
    /// <summary>
    /// Events on the feature's topic: show a currency's balance (by its id) in the views on screen.
    /// </summary>
    public static class SecondCurrencyEvents
    {
        public const string UpdateCurrencyViewById = "UpdateCurrencyViewById";
    }
}
