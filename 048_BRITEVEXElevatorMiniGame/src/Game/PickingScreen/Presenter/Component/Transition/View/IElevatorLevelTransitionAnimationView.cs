/*
 * Transition animation view exposing its node, with static closed states and open and close
 * animations, each in a regular and a vip variant.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.ElevatorMiniGame.Game.PickingScreen.Presenter.Component.Transition.View
{
    internal interface IElevatorLevelTransitionAnimationView
    {
        AbstractNode AsAbstractNode { get; }

        void CloseStatic();
        void CloseVipStatic();

        void OpenAnimate();
        void CloseAnimate();
        void OpenVipAnimate();
        void CloseVipAnimate();
    }
}
