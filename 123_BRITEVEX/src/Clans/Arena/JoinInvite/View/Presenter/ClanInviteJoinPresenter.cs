/*
 * Sits between the invite-join popup view and its controller: the constructor re-raises the view's
 * quick-join and clan-search click events as its own, and StartShowingAnimation forwards to the
 * view. Both events start with empty handlers, so raising them needs no null check.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.JoinInvite.View.Presenter
{
    public class ClanInviteJoinPresenter : PresenterBase<IClanJoinInvitePopup>
    {
        public event Action QuickJoinToClanClicked = () => { };
        public event Action ClanSearchingClicked = () => { };
        
        public ClanInviteJoinPresenter(PresenterParameters parameters) : base(parameters)
        {
            View.QuickJoinToClanClicked += () => { QuickJoinToClanClicked(); };
            View.ClanSearchingClicked += () => { ClanSearchingClicked(); };
        }
        
        public void StartShowingAnimation()
        {
            View.StartShowingAnimation();
        }
    }
}
