namespace BRITEVEX.Machines.Games.Game457.Bonus
{
    /// <summary>
    /// Bonus game ids and text pattern ids shared by the Robin Hood bonus.
    /// </summary>
    public static class RobinHoodBonusConstants
    {
        /// <summary>
        /// Regular bonus game Id.
        /// </summary>
        public const int RegularBonusGameId = 0;

        /// <summary>
        /// Fortune bonus game Id.
        /// </summary>
        public const int FortuneBonusGameId = 1;

        /// <summary>
        /// Super item pattern Id.
        /// </summary>
        public const string SuperItemTxtPatternId = "txt_all_wins_are_1";

        /// <summary>
        /// Regular item pattern Id.
        /// </summary>
        public const string RegularItemTxtPatternId = "txt_all_wins_are_2";

        /// <summary>
        /// Super popup pattern Id.
        /// </summary>
        public const string SuperPopupTxtPatternId = "txt_all_wins_are_3";

        /// <summary>
        /// Regular popup pattern Id.
        /// </summary>
        public const string RegularPopupTxtPatternId = "txt_all_wins_are_4";

    }
}
