namespace BRITEVEX.SecondCurrency
{
    /// <summary>
    /// The lifetime scope the feature's services live in: the signed-in session's.
    /// </summary>
    public static class Lifetime
    {
        public const string Authenticated = "Authenticated";
    }
}
