/*
 * Scatter animation component whose anticipation-check step is a full slot stop. It runs one
 * XinFuSlotStopAction per reel engine in parallel, with the same construction as the regular-spin
 * and bonus components. Anticipation, bonus icon twinkle and reel stop sounds therefore behave the
 * same when scatters are involved.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.SlotEvents;
using BRITEVEX.AnimationActions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Animations;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Game357.Slot.Animations
{
    internal class XinFuScatterAnimationComponent : MultiEngineScatterAnimationComponent
    {
        public XinFuScatterAnimationComponent(MultiEngineReelConfigComponent configComponent, MultiEngineReelEngineComponent reelEngineComponent, MultiEngineAnticipatorActivatorComponentBase anticipatorActivatorComponent, MultiEngineLineModelComponent lineModelComponent, MultiEngineLineRendererComponent lineRendererComponent, MultiEngineResponseHolderComponent responseHolder) : base(configComponent, reelEngineComponent, anticipatorActivatorComponent, lineModelComponent, lineRendererComponent, responseHolder)
        {
        }

        protected override AbstractIntervalAction CheckAnticipationsBehavior(BaseActionPlanBuilder apb, SpinResponseEx r)
        {
            // The inputs come from the config, engine and response-holder components, not from the
            // apb or r arguments. Each per-engine list needs an entry for every engine index i.
            return
                MultiEngineUtils.CreateAllEnginesParallelAction(ReelEngineComponent.ReelEngines,
                    i => new XinFuSlotStopAction(ReelEngineComponent.ReelEngines[i], ResponseHolder.SubViewReels[i], GameEnvironment.SlotEventDispatcher,
                        MultiEngineUtils.GetRegularOrAutospinSpinConfig(GameEnvironment.SlotState, ConfigComponent.GameConfigs[i]),
                        ConfigComponent.GameConfigs[i].AnticipationConfig, GetRegularSoundModel(), AnticipatorActivatorComponent.AnticipatorActivators[i], ConfigComponent.SlotsParams[i].BonusIcons));
        }
    }
}
