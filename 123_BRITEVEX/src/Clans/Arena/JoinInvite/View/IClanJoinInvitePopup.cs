/*
 * Declares the join invite popup view, which raises quick-join and clan-search clicks and can
 * start its showing animation.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.JoinInvite.View
{
    public interface IClanJoinInvitePopup : IPresenterView
    {
        event Action QuickJoinToClanClicked;
        event Action ClanSearchingClicked;
        
        void StartShowingAnimation();
    }
}
