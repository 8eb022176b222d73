/*
 * Analytic event names as string constants, each one equal to its field name, grouped by lobby,
 * items page and bye-bye popup.
 */
namespace BRITEVEX.ClansMascot.Common.Analytics
{
    public static class MascotAnalyticEvent
    {
        public const string LobbyCharacterClicked = "LobbyCharacterClicked";
        public const string LobbyProgressBtnClicked = "LobbyProgressBtnClicked";
        public const string ItemsPageTryItOutBtnClicked = "ItemsPageTryItOutBtnClicked";
        public const string ItemsPageBasicItemClicked = "ItemsPageBasicItemClicked";
        public const string ItemsPageBuyBtnClicked = "ItemsPageBuyBtnClicked";
        /// <summary>
        /// These two events match the Stay and Leave results of the bye tutorial popup.
        /// </summary>
        public const string ByeByeAnimationStayBtnClicked = "ByeByeAnimationStayBtnClicked";
        public const string ByeByeAnimationGoodbyeBtnClicked = "ByeByeAnimationGoodbyeBtnClicked";
}
}
