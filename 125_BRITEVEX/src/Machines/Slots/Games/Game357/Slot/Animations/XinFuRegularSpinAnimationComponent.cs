/*
 * Regular-spin animation component that stops all reel engines in parallel with
 * XinFuSlotStopAction, each built from that engine's own view reels, configs, activator and bonus
 * icons. It also replaces the bonus-to-idle transition animation with an empty action.
 */
using Monosyne.Ext;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Animations;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Game357.Slot.Animations
{
    internal class XinFuRegularSpinAnimationComponent : MultiEngineRegularSpinAnimationComponent
    {
        public XinFuRegularSpinAnimationComponent(MultiEngineReelConfigComponent configComponent, 
            MultiEngineReelEngineComponent reelEngineComponent, 
            MultiEngineAnticipatorActivatorComponentBase anticipatorActivatorComponent, 
            MultiEngineLineModelComponent lineModelComponent, 
            MultiEngineLineRendererComponent lineRendererComponent, 
            MultiEngineResponseHolderComponent responseHolder) : base(configComponent, reelEngineComponent, anticipatorActivatorComponent, lineModelComponent, lineRendererComponent, responseHolder)
        {
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // This runs after the base setup, so the empty animation is the last one assigned to
            // BonusToIdle.
            StateMachine.BonusToIdle.SetLazyAnimation<BonusToIdle<SpinResponseEx>>(
                (r) => new EmptyIntervalAction());
        }

        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponseEx r)
        {
            // The spin config is chosen per engine from the current slot state, between the
            // regular and autospin variants, so each stop uses the config of the mode the game is
            // in.
            return
                MultiEngineUtils.CreateAllEnginesParallelAction(ReelEngineComponent.ReelEngines,
                    i => new XinFuSlotStopAction(ReelEngineComponent.ReelEngines[i], ResponseHolder.SubViewReels[i], GameEnvironment.SlotEventDispatcher,
                        MultiEngineUtils.GetRegularOrAutospinSpinConfig(GameEnvironment.SlotState, ConfigComponent.GameConfigs[i]),
                        ConfigComponent.GameConfigs[i].AnticipationConfig, GetRegularSoundModel(), AnticipatorActivatorComponent.AnticipatorActivators[i], ConfigComponent.SlotsParams[i].BonusIcons));
        }
    }
}
