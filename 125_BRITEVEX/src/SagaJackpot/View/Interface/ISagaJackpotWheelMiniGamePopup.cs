/*
 * Wheel mini-game popup with three circle containers that also acts as a customizable view item.
 * Each wedge is filled by circle and wedge index with a wedge type and reward text, and the wheel
 * view is chosen by a priority wedge type. A play click event, a cursor animation by angle, glow
 * and win animations, and sounds for the second and third circles are exposed, along with a frame
 * pulse. RunFinalAnimations takes the win and wheel circle models.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.SagaJackpot.View.Interface
{
    public interface ISagaJackpotWheelMiniGamePopup : IPresenterView, ICustomizableViewItem
    {
        ContainerNode Circle1 { get; }

        ContainerNode Circle2 { get; }

        ContainerNode Circle3 { get; }

        event Action PlayButtonClicked;

        /// <summary>
        /// A wedge is located by two integer indices, while the circles are three separate
        /// properties, so the mapping from index to circle is left to the view.
        /// </summary>
        void SetDataOnWedge(
            int circleIndex,
            int wedgeIndex,
            CommunalJackpotWedgeType type,
            string rewardText);

        void SetWheelView(CommunalJackpotWedgeType priority);

        void GlowCircleCentre();

        void AnimateMainJackpotWin(CommunalJackpotWedgeType wedgeType);

        void AnimateCursor(float angle);

        IFramePulse FramePulse { get; }

        void PlaySecondCircleSound();

        void PlayThirdCircleSound();

        /// <summary>
        /// withAnimation lets the caller choose whether the final state is animated, for the given
        /// circle index and circle models.
        /// </summary>
        void RunFinalAnimations(
            bool withAnimation,
            int circleIndex,
            CommunalJackpotWinCircleModel[] winCircles,
            CommunalJackpotWheelCircleModel[] wheelCircles);

        void GlowWinWedge(int winCircleCircleId);

        void TurnOffSound();
    }
}
