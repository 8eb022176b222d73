/*
 * Declares the machine widget view. It has events for widget clicks and for the end of the tooltip
 * animation, setters for logo URL, podium rank and timer text, two methods that show
 * notifications, and the widget ButtonNode.
 */
using System;
using Monosyne.Scene.V3.Widgets;
namespace BRITEVEX.ClansTournaments.ClansTournamentsMachineWidget.View
{
    public interface IClansTournamentsMachineWidgetView
    {
        event Action OnWidgetClicked;
        event Action HideTooltipAnimationEnded;

        void SetClanLogo(string url);
        void ShowPodiumFromRank(int clanRank);
        void SetTimer(string timerText);
        void ShowNonWinnerMachineWidgetNotification();
        void ShowUpRankMachineWidgetNotification();
        ButtonNode TournamentWidgetBtn { get; }
    }
}
