/*
 * View contract for a clan join request item that shows the user's name, avatar and request text.
 * ButtonClicked carries the chosen JoinRequestDecision. The buttons can be disabled or hidden, and
 * the accepted or declined text can be shown or hidden.
 */
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Presenters.Presenter;
using System;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Components;

namespace BRITEVEX.Wall.Main.UI
{
    public interface IWallRequestMessageItem : IPresenterView
    {
        event Action<JoinRequestDecision> ButtonClicked;
        void ShowAcceptedState();
        void ShowDeclinedState();
        void HideAcceptedDeclinedText();
        void SetRequestDescription(string text);
        void SetUserName(string name);
        void SetUserAvatar(string url);
        void ClearUserAvatar();
        bool EnableButtons { set; }
        bool HideButtons { set; }
        Size ViewItemSize { get; }
        IReadOnlyList<GameComponent> Views { get; }
    }
}
