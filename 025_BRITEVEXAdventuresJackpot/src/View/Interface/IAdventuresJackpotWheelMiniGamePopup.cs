/*
 * Declares the view contract for a wheel mini-game popup with three circle containers, a
 * play-button event, per-wedge data setters, glow, cursor and final-win animations, background
 * setup and sound controls. The presenter reads the circles, frame pulse and background holder
 * size from the view and drives everything else through method calls.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.AdventuresJackpot.View.Interface
{
    public interface IAdventuresJackpotWheelMiniGamePopup : IPresenterView, ICustomizableViewItem
    {
        ContainerNode Circle1 { get; }
        ContainerNode Circle2 { get; }
        ContainerNode Circle3 { get; }

        event Action PlayButtonClicked;

        void RunFinalAnimations(bool withAnimation, int circleIndex,
            CommunalJackpotWinCircleModel[] winCircles,
            CommunalJackpotWheelCircleModel[] wheelCircles);

        /// <summary>
        /// A wedge is addressed by its circle index and wedge index together, with its type and
        /// display text passed alongside.
        /// </summary>
        void SetDataOnWedge(int circleIndex, int wedgeIndex, CommunalJackpotWedgeType type, string rewardText);
        void SetWheelView(int priority);
        void GlowWinWedge(int winCircleCircleId);
        void GlowCircleCentre();
        void AnimateMainJackpotWin(CommunalJackpotWedgeType wedgeType);
        void AnimateCursor(float angle);
        IFramePulse FramePulse { get; }
        Size BackgroundHolderSize { get; }
        void SetBackground(ContainerNode backgroundImage);

        void PlaySecondCircleSound();
        void PlayThirdCircleSound();
        void TurnOffSound();
    }
}
