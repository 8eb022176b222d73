/*
 * Fixed carrier for the jackpot panel settings built in the constants file: the holder id, the map
 * from panel key to text id, and the event id that disposes the panel.
 */
using System.Collections.Generic;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.ChasingFireflies
{
    public class ChasingFirefliesBonusJackpotPanelInfo : IAdditionalPersonalJackpotPanelInfo
    {
        private readonly string _holderId;
        private readonly Dictionary<string,string> _panelInfo;
        private readonly string _disposeEventId;

        public ChasingFirefliesBonusJackpotPanelInfo(string holderId, Dictionary<string, string> panelInfo, string disposeEventId)
        {
            _holderId = holderId;
            _panelInfo = panelInfo;
            _disposeEventId = disposeEventId;
        }

        public string HolderId { get { return _holderId; } }
        /// <summary>
        /// Returns the stored dictionary itself, so a change made through it is seen by every
        /// holder of this instance.
        /// </summary>
        public Dictionary<string, string> PanelInfo {  get { return _panelInfo; } }
        public string DisposeEventId { get { return _disposeEventId; } }
    }
}
