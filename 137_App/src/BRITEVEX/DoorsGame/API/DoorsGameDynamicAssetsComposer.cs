namespace BRITEVEX.DoorsGame.API
{
    /// <summary>
    /// The names of the doors game's dynamic assets, grouped by the screen that asks for them: each name is one that the
    /// screen's view handles (its CustomGraphicAssetsHandlers or CustomTextsAssetsHandlers).
    /// </summary>
    public static class DoorsGameDynamicAssetsComposer
    {
        /// <summary>The board's header art: its logo, background and the additional reward's icon.</summary>
        public static readonly string[] HeaderAssets = { "logo", "background", "additionalRewardHeaderIcon" };

        /// <summary>The active cabin's art: its skin, doors and door frames.</summary>
        public static readonly string[] CabinAssets = { "currentCabinSkin", "cabinDoor", "cabinDoorFrame" };

        public static readonly string[] GenericPopupsTextAssets =
        {
            "cardsWinPopupText", "almostHadText", "inactiveStatePopupHeader", "inactiveStatePopupDescription",
            "outOfTicketsText", "findTheMoleText"
        };

        public static readonly string[] GenericPopupsGraphicAssets = { "tutorialScreen" };

        public static readonly string[] PopupsAdditionalRewards = { "additionalRewardGrandWinPopupIcon" };

        public static readonly string[] GenericPopupsWithCoinsTextAssets =
        {
            "coinsWinPopupText", "grandPrizeHeaderDescription", "grandPrizeRewardDescription", "milestoneUpgradeText",
            "milestoneUpgradeLeftBottomText", "milestoneUpgradeRightBottomText"
        };
    }
}
