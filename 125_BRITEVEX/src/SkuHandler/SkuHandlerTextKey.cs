/*
 * Named string keys for SKU text, most of them Num-prefixed count keys. The string value, not the
 * field name, is the key, and the two often differ: Hours holds "text_HR" and GameMania holds
 * "GameManiaForPeriod". Trace a key by its value, not by its field name.
 */
namespace BRITEVEX.SkuHandler
{
    public class SkuHandlerTextKey
    {
        public const string CoinsNumber = "NumCoins";
        public const string GemsNumber = "NumGems";
        public const string FunPointsNumber = "NumFunPoints";
        public const string ClubPointsNumber = "NumClubPoints";
        public const string ClanPointsNumber = "NumClanPoints";
        public const string DashPointsNumber = "NumDashPoints";
        public const string DiceRollsNumber = "NumDiceRolls";
        public const string ExtraPicksNumber = "NumExtraPicks";
        public const string HintsNumber = "NumHints";
        public const string SpinsNumber = "NumSpins";
        public const string SeasonSafeCoinsNumber = "NumSeasonSafeCoins";
        public const string TimeToppersNumber = "NumTimeToppers";
        public const string ShinyCardsNumber = "NumShinyCards";
        public const string StarWildBag = "StarWildBag";
        /// <summary>
        /// These three values end in FullName, but their field names do not.
        /// </summary>
        public const string Bonanza = "BonanzaFullName";
        public const string LevelBoom = "LevelBoomFullName";
        public const string StarDice = "StarDiceFullName";
        public const string Hours = "text_HR";
        public const string SlotoCards = "SlotoCards";
        public const string WildCard = "WildCard";
        public const string WolfHero = "WolfHero";
        public const string WhammyMinigame = "WhammyMinigame";
        public const string SilverLionHero = "SilverLionHero";
        public const string GameMania = "GameManiaForPeriod";
        /// <summary>
        /// The only key here that puts underscores between words.
        /// </summary>
        public const string SlotoCardsMinAmountOfStars = "SlotoCards_Min_Amount_Of_Stars";

        /// <summary>
        /// These follow the same Num-prefixed count pattern as the keys above the blank line.
        /// </summary>
        public const string ShinyWandNumber = "NumShinyWands";
        public const string DoorsExtraTicketsNumber = "NumDoorsTickets";
    }
}
