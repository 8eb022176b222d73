// A clan tournament post of the wall as its presenter sees it: texts, logo, timer and button.
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Components;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Wall.Tournament.UI
{
    public interface IWallTournamentMessageItem : IPresenterView
    {
        event Action ButtonClicked;
        bool EnableButton { set; }
        void HideTimer();
        void SetButtonName(string buttonNameText);
        void SetCommonHeadLine(string commonHeadLineText);
        void SetCommonSubTitle(string commonSubTitleText);
        void SetTimerText(string timerText);
        void SetTournamentLogoUrl(string url);
        void ShowButtonStateExpired();
        void ShowButtonStateUp();
        void ShowTimer();
        IPluralTextResolver TimerToExpire { get; }
        Size ViewItemSize { get; }
        IReadOnlyList<GameComponent> Views { get; }
        void Dispose();
    }
}
