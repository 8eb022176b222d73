/*
 * Inactivity popup with two display modes, ShowWarn and ShowExcluded, close and back click events,
 * CloseView and disposal.
 */
using System;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;

namespace BRITEVEX.SocialLift.InactiveState.View
{
    public interface ISocialLiftInactiveStatePopup : IPresenterView, IDisposable
    {
        event Action CloseClicked;

        event Action BackClicked;

        void CloseView();

        void ShowWarn();

        void ShowExcluded();
    }
}
