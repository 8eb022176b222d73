/*
 * Unknown is 0 and the default; the int const error code can serve as a case label.
 */
namespace BRITEVEX.SlotoCards.WildCard
{
    public enum WildCardResponseType
    {
        Unknown,
        Success,
        Error,
        GameExpired
    }
    
    public static class WildCardResponseErrorCode
    {
        public const int GameExpired = 107001;
    }
}
