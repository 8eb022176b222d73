/*
 * Declares bingo combination kinds as upper-case strings and as an enum, plus a combination
 * status.
 */
using SF.Common;
using BRITEVEX.SlotoCards.API.UI.Card;
using BRITEVEX.SlotoCardsV2.API.Card;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Common.Model
{
    public static class CombinationTypes
    {
        public const string ROW = "ROW";
        public const string COLUMN = "COLUMN";
        public const string DIAGONAL = "DIAGONAL";
        public const string FULL = "FULL";
    }
    
    /// <summary>
    /// Enum.Parse of "ROW" reaches Row only with ignoreCase: true; Custom has no string constant.
    /// </summary>
    public enum CombinationType
    {
        Row,
        Column,
        Diagonal,
        Full,
        Custom,
    }
    
    public enum BingoCombinationStatus
    {
        Pending,
        Collected
    }
}
