/*
 * Holds a parsed client-info payload whose nested object carries parallel string arrays for
 * average bet, text id and chip amount.
 */
namespace OneClickMiniGame.MiniGameContainers.Common.CasinoBonusDialogMinigameContainer.Model
{
    public class CasinoBonusClientInfoDto
    {
        public CasinoBonusStartMiniGameDto clientInfo;

        public class CasinoBonusStartMiniGameDto
        {
            public string[] averageBet;
            public string[] textId;
            public string[] chipsAmount;
        }
    }
}
