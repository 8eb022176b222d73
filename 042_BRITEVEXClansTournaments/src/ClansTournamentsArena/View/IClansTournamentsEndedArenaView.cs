/*
 * Contract for the ended arena screen: clan name and logo, a podium shown from the clan's rank,
 * separate states for winners, near-podium clans and others, and the member avatar views to
 * display.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View
{
  public interface IClansTournamentsEndedArenaView : IContentViewWithResult<Unit, AbstractNode>, ICancellable, IDisposable
  {
    void SetClanName(string clanName);
    void SetClanLogo(string clanImageUrl);
    void ShowPodiumFromRank(int clanRank);
    void ShowStateForWinners();
    void ShowNearPodiumState();
    void ShowStateForOthers();
    void SetMemberAvatarViews( IClansTournamentsMemberAvatarView[] memberAvatarViews );
  }
}
