/*
 * Controls the onboarding tutorial: show, hide and its animation duration.
 */
using System;

namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapOnBoardingView : IDisposable
    {
        void ShowTutorial();
        void HideTutorial();
        float GetAnimationDuration();
    }
}
