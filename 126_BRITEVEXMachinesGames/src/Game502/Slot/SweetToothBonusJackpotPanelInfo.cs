/*
 * Holds the holder id, panel info and dispose event id for an additional personal jackpot panel,
 * and exposes each through a read-only property that returns the constructor value. The dictionary
 * is stored as given, so later changes by the caller show through PanelInfo.
 */
using System.Collections.Generic;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.ReelsEngine.Api;

namespace BRITEVEX.Machines.Games.Game502.Slot
{
    public class SweetToothBonusJackpotPanelInfo : IAdditionalPersonalJackpotPanelInfo
    {
        private readonly string _holderId;
        private readonly Dictionary<string, string> _panelInfo;
        private readonly string _disposeEventId;

        public SweetToothBonusJackpotPanelInfo(string holderId, Dictionary<string, string> panelInfo, string disposeEventId)
        {
            _holderId = holderId;
            _panelInfo = panelInfo;
            _disposeEventId = disposeEventId;
        }


        public string HolderId
        {
            get { return _holderId; }
        }

        public Dictionary<string, string> PanelInfo
        {
            get { return _panelInfo; }
        }

        public string DisposeEventId
        {
            get { return _disposeEventId; }
        }
    }
}
