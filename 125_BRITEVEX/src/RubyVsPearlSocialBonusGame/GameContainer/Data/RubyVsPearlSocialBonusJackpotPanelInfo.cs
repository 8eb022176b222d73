/*
 * Immutable implementation of the personal jackpot panel contract, holding a holder id, a
 * string-to-string panel map and a dispose event id. Each value is set once in the constructor and
 * read through get-only properties.
 */
using System.Collections.Generic;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.RubyVsPearlSocialBonusGame.GameContainer.Data
{
    public class RubyVsPearlSocialBonusJackpotPanelInfo : IAdditionalPersonalJackpotPanelInfo
    {
        public string HolderId => _holderId;
        private readonly string _holderId;

        public Dictionary<string, string> PanelInfo => _panelInfo;
        /// <summary>
        /// The map reference is readonly, but whoever holds the dictionary can still change its
        /// entries.
        /// </summary>
        private readonly Dictionary<string, string> _panelInfo;

        public string DisposeEventId => _disposeEventId;
        private readonly string _disposeEventId;

        public RubyVsPearlSocialBonusJackpotPanelInfo(string holderId, 
            Dictionary<string, string> panelInfo, string disposeEventId)
        {
            _holderId = holderId;
            _panelInfo = panelInfo;
            _disposeEventId = disposeEventId;
        }
    }
}
