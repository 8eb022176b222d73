/*
 * Two holders carry the same three values through the IAdditionalPersonalJackpotPanelInfo
 * contract: a holder id, a string-to-string panel map and a dispose event id. Each constructor
 * stores its arguments in read-only fields, and the properties return them unchanged. The two
 * classes have the same shape, and SmokinRapidConstants builds its panel info from the second one.
 */
using System.Collections.Generic;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.MatchThreeRapidChili.BonusGameContainer.Dto
{
    public class BonusGameJackpotPanelInfo : IAdditionalPersonalJackpotPanelInfo
    {
        private readonly string _holderId;
        private readonly Dictionary<string, string> _panelInfo;
        private readonly string _disposeEventId;

        public BonusGameJackpotPanelInfo(string holderId, Dictionary<string, string> panelInfo, string disposeEventId)
        {
            _holderId = holderId;
            _panelInfo = panelInfo;
            _disposeEventId = disposeEventId;
        }

        public string HolderId => _holderId;
        /// <summary>
        /// The dictionary is stored and returned by reference, so changes the caller makes to it
        /// after construction show through this property.
        /// </summary>
        public Dictionary<string, string> PanelInfo => _panelInfo;
        public string DisposeEventId => _disposeEventId;
    }

    public class SmokinRapidJackpotPanelInfo : IAdditionalPersonalJackpotPanelInfo
    {
        private readonly string _holderId;
        private readonly Dictionary<string, string> _panelInfo;
        private readonly string _disposeEventId;

        public SmokinRapidJackpotPanelInfo(string holderId, Dictionary<string, string> panelInfo, string disposeEventId)
        {
            _holderId = holderId;
            _panelInfo = panelInfo;
            _disposeEventId = disposeEventId;
        }

        public string HolderId => _holderId;
        public Dictionary<string, string> PanelInfo => _panelInfo;
        public string DisposeEventId => _disposeEventId;
    }
}
