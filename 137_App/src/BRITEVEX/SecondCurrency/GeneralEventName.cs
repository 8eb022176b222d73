namespace BRITEVEX.SecondCurrency
{
    /// <summary>
    /// Events on the "General" topic: the signed-in session is ready (its GameSession).
    /// </summary>
    public static class GeneralEventName
    {
        public const string GameSessionReady = "GameSessionReady";
    }
}
