/*
 * Holds a holder id, a string-to-string panel dictionary and a dispose event id, all set once by
 * the constructor and exposed through read-only properties that implement
 * IAdditionalPersonalJackpotPanelInfo.
 */
using System.Collections.Generic;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.Lucky8DiceBonus.BonusGameContainer.Dto
{
    public class Lucky8DiceBonusJackpotPanelInfo : IAdditionalPersonalJackpotPanelInfo
    {
        private readonly string                     _holderId;
        /// <summary>
        /// The dictionary reference is stored as passed, so later edits by the caller show through
        /// PanelInfo; readonly only blocks reassigning the field.
        /// </summary>
        private readonly Dictionary<string, string> _panelInfo;
        private readonly string                     _disposeEventId;


        /// <summary>
        /// Arguments are not checked, so a null passed here is stored and returned as null.
        /// </summary>
        public Lucky8DiceBonusJackpotPanelInfo(string                     holderId,
                                               Dictionary<string, string> panelInfo,
                                               string                     disposeEventId)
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
