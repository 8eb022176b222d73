/*
 * Declares a disposable league points animation view that plays small, medium or large animations
 * and can stop them.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.League.MachineAnimation.UI
{
    public interface ILeaguePointsAnimation: IPresenterView, IDisposable
    {
        void PlaySmallAnimation();
        
        void PlayMediumAnimation();
        
        void PlayLargeAnimation();

        void StopAnimations();
    }
}
