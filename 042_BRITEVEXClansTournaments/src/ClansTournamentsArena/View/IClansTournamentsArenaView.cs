/*
 * Contract for the live arena screen. It covers title, subtitle and timer display, a scroll
 * container, a floating own-clan item that is shown statically or animated, hidden animated and
 * filled with data, a wall unread counter set as text, and click events for the own-clan item and
 * the wall.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using BRITEVEX.ClansTournaments.ClansTournamentsArena.View.Scroll;

namespace BRITEVEX.ClansTournaments.ClansTournamentsArena.View
{
  /// <summary>
  /// The side on which a member avatar view is placed, read and written through
  /// IClansTournamentsMemberAvatarView.HolderSide.
  /// </summary>
  public enum HolderSide
  {
    Left,
    Right
  }
  public interface IClansTournamentsArenaView : IContentViewWithResult<Unit, AbstractNode>, ICancellable, IDisposable
  {
    event Action OwnClanFloatingClicked;
    event Action WallClicked;
    void SetTitle(string title);
    void SetSubTitle(string subTitle);
    void SetTimer(TimeSpan timerText);
    ContainerNode ScrollContainer { get; }
    void ShowOwnFloatingItemStatic();
    void ShowOwnFloatingItemAnimated();
    void HideOwnFloatingItemAnimated();
    void SetOwnFloatingData(ClansTournamentsScrollUsualViewData ownClanModel);
    void SetWallUnreadCount(string counterText);
  }
}
