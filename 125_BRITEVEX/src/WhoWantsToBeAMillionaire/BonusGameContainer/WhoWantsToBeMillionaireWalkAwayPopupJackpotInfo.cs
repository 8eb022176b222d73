/*
 * Maps prefixed jackpot ids to the walk-away popup's text nodes: level 1 to the major node and
 * level 2 to the minor node, with each sq variant sharing its level's node. Level 0 has no entry
 * here, unlike the main jackpot panel map.
 */
using System.Collections.Generic;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer
{
    public class WhoWantsToBeMillionaireWalkAwayPopupJackpotInfo : IAdditionalPersonalJackpotPanelInfo
    {
        private readonly Dictionary<string, string> _jackpotPanelInfo;

        public WhoWantsToBeMillionaireWalkAwayPopupJackpotInfo(string jackpotPrefix)
        {
            _jackpotPanelInfo = new Dictionary<string, string>
            {
                {jackpotPrefix + "1", "walk_away_major_jackpot"},
                {jackpotPrefix + "2", "walk_away_minor_jackpot"},
                {jackpotPrefix + "sq1", "walk_away_major_jackpot"},
                {jackpotPrefix + "sq2", "walk_away_minor_jackpot"}
            };
        }

        public string HolderId => "FeatureTopMostHolder";
        public Dictionary<string, string> PanelInfo => _jackpotPanelInfo;
        public string DisposeEventId => "DisposeJackpotPanel";
    }
}
