/*
 * Gives each popup node that has visual states a named method that posts one state-machine event
 * to it, so the popup logic switches looks by calling a method instead of repeating event strings;
 * each call only posts the event, and the node's own state machine decides what changes.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext.Utils;

namespace BRITEVEX.Clans.Arena.ClanSearching.View
{
    public partial class SearchingClanPopup
    {
        public void ClansJoin_Default() => _clansJoin.PostStateMachineEvent("default");
        public void ClansJoin_Show() => _clansJoin.PostStateMachineEvent("show");
        /// <summary>
        /// Paired with RefreshOff; the popup posts one of the two each time it recomputes whether
        /// the refresh button is hidden.
        /// </summary>
        public void ClanListContainer_RefreshOn() => _clanListContainer.PostStateMachineEvent("refreshOn");
        public void ClanListContainer_RefreshOff() => _clanListContainer.PostStateMachineEvent("refreshOff");
        public void CloseBtn_Up() => _closeBtn.PostStateMachineEvent("up");
        public void RefreshBtn_Up() => _refreshBtn.PostStateMachineEvent("up");
        public void SearchBtn_Up() => _searchBtn.PostStateMachineEvent("up");
        public void SearchBtn_Disable() => _searchBtn.PostStateMachineEvent("disable");
        public void CancelContainer_Default() => _cancelContainer.PostStateMachineEvent("default");
        public void CancelContainer_ShowCancel() => _cancelContainer.PostStateMachineEvent("showCancel");
        public void CancelBtn_Up() => _cancelBtn.PostStateMachineEvent("up");
        public void BackBtn_Up() => _backBtn.PostStateMachineEvent("up");
        public void NotFoundClans_Default() => _notFoundClans.PostStateMachineEvent("default");
        public void NotFoundClans_ShowNotFound() => _notFoundClans.PostStateMachineEvent("showNotFound");
    }
}
