/*
 * Maps prefixed jackpot ids to text node names for the holder FeatureTopMostHolder. Levels 0, 1
 * and 2 go to txt_7, txt_4 and txt_1, and each sq variant shares its level's node, so with prefix
 * mmm both mmm1 and mmmsq1 map to txt_4.
 */
using System.Collections.Generic;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.WhoWantsToBeAMillionaire.BonusGameContainer
{
    public class WhoWantsToBeMillionaireJackpotPanelInfo : IAdditionalPersonalJackpotPanelInfo
    {
        private readonly Dictionary<string, string> _jackpotPanelInfo;

        public WhoWantsToBeMillionaireJackpotPanelInfo(string jackpotPrefix)
        {
            _jackpotPanelInfo = new Dictionary<string, string>
            {
                {jackpotPrefix + "0", "txt_7"},
                {jackpotPrefix + "1", "txt_4"},
                {jackpotPrefix + "2", "txt_1"},
                {jackpotPrefix + "sq0", "txt_7"},
                {jackpotPrefix + "sq1", "txt_4"},
                {jackpotPrefix + "sq2", "txt_1"}
            };
        }

        public string HolderId => "FeatureTopMostHolder";
        public Dictionary<string, string> PanelInfo => _jackpotPanelInfo;
        public string DisposeEventId => "DisposeJackpotPanel";
    }
}
