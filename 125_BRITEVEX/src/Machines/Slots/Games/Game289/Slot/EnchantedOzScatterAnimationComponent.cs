/*
 * Sets the animation of the StopToScatter transition to collect emeralds first and then play the
 * scatter line animation.
 */
using Monosyne.Actions.Instant;
using Monosyne.Actions.Interval;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Animations;

namespace BRITEVEX.Machines.Slots.Games.Game289.Slot
{
    internal class EnchantedOzScatterAnimationComponent : ScatterAnimationComponent
    {
        private readonly EnchantedOzEmeraldPanelComponent _panelComponent;
        public EnchantedOzScatterAnimationComponent(EnchantedOzEmeraldPanelComponent panelComponent)
        {
            _panelComponent = panelComponent;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            var stateMachine = GameEnvironment.GameStateMachine;
            var apb = GameEnvironment.GetActionPlanBuilder<BaseActionPlanBuilder>();
            // The lambda receives the response r each time the animation is needed, so both steps
            // are built from that spin's win lines and view reels. apb is resolved once, in
            // OnInitialize.
            stateMachine.StopToScatter.SetLazyAnimation(r => new SequenceInterval(
                _panelComponent.BuildAddEmeraldsAction(r),
                apb.BuildScatterLineAnimation(r.WinLines, r.ViewReels, GetRegularSpinConfig(),
                    GameEnvironment.GameConfig.AnticipationConfig, GetRegularSoundModel())));
        }

    }
}
