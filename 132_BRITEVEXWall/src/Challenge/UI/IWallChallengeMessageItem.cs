/*
 * View contract shared by the challenge wall items: setters for the headline, subtitle, button,
 * timer and logo fields, plus button look, button enablement and timer visibility. The presenter
 * builds the plural day text for the countdown from TimerTextResolver and TimerToExpire, and reads
 * ViewItemSize and Views for the list layout. The presenter handles ButtonClicked.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.Wall.Challenge.UI
{
    public interface IWallChallengeMessageItem : IPresenterView
    {
        event Action ButtonClicked;
        void SetHeadlineText(string headlineText);
        void SetSubtitleText(string subtitleText); 
        void SetButtonNameText(string buttonNameText);
        void SetTimerText(string timerText);
        void ShowButtonStateExpired();
        void ShowButtonStateUp();
        bool EnableButton { set; }
        void HideTimer();
        void ShowTimer();
        void SetChallengeIconTextOne(string text);
        void SetChallengeIconTextTwo(string text);
        void SetChallengeLogoUrl(string url);
        Size ViewItemSize { get; }
        IReadOnlyList<Monosyne.Components.GameComponent> Views { get; }

        IPluralTextResolver TimerTextResolver { get; }
        ControlNode TimerToExpire { get; }
    }
}
