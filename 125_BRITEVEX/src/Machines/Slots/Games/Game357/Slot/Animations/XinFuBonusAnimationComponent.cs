/*
 * Builds the stop and bonus animations for the multi-engine slot. Stopping runs one
 * XinFuSlotStopAction per reel engine in parallel. Each action gets that engine's view reels, spin
 * and anticipation config, anticipator activator and bonus icon ids. The bonus animation first
 * returns every bonus icon visible on any engine to its "default" state and then runs the
 * inherited bonus animation. This clears the "twink" state set while the reels stopped before the
 * bonus plays.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.AnimationActions;
using SM.LinesData;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine.Animations;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Games.Game357.Slot.Animations
{
    internal class XinFuBonusAnimationComponent : MultiEngineBonusAnimationComponent
    {
        public XinFuBonusAnimationComponent(MultiEngineReelConfigComponent configComponent, MultiEngineReelEngineComponent reelEngineComponent, MultiEngineAnticipatorActivatorComponentBase anticipatorActivatorComponent, MultiEngineLineModelComponent lineModelComponent, MultiEngineLineRendererComponent lineRendererComponent, MultiEngineResponseHolderComponent responseHolder) : base(configComponent, reelEngineComponent, anticipatorActivatorComponent, lineModelComponent, lineRendererComponent, responseHolder)
        {
        }

        /// <summary>
        /// Engine index i selects the matching entry in every per-engine list (ReelEngines,
        /// SubViewReels, GameConfigs, AnticipatorActivators, SlotsParams), so these lists must line
        /// up by index.
        /// </summary>
        protected override AbstractIntervalAction CreateSlotStopAction(SpinResponseEx r)
        {
            return
                MultiEngineUtils.CreateAllEnginesParallelAction(ReelEngineComponent.ReelEngines,
                    i => new XinFuSlotStopAction(ReelEngineComponent.ReelEngines[i], ResponseHolder.SubViewReels[i], GameEnvironment.SlotEventDispatcher,
                        MultiEngineUtils.GetRegularOrAutospinSpinConfig(GameEnvironment.SlotState, ConfigComponent.GameConfigs[i]),
                        ConfigComponent.GameConfigs[i].AnticipationConfig, GetRegularSoundModel(), AnticipatorActivatorComponent.AnticipatorActivators[i],
                    ConfigComponent.SlotsParams[i].BonusIcons));
        }

        protected override AbstractIntervalAction CreateBonusAnimation(BaseActionPlanBuilder apb, SpinResponseEx r)
        {
            // The icon reset finishes before the base bonus animation starts because both are
            // steps of one SeriesAction.
            return new SeriesAction(
                MultiEngineUtils.CreateAllEnginesParallelAction(ReelEngineComponent.ReelEngines, i => StopIconBlinkAction(ReelEngineComponent.ReelEngines[i], ResponseHolder.SubViewReels[i], ConfigComponent.SlotsParams[i].BonusIcons)),
                base.CreateBonusAnimation(apb, r));
        }

        /// <summary>
        /// The view reels are walked when the action runs. Intersect yields each bonus icon id once
        /// per reel, so an id shown twice on a reel gets one event. Icons whose first child is not
        /// a ControlNode are skipped.
        /// </summary>
        protected AbstractIntervalAction StopIconBlinkAction(ReelEngine engine, List<List<int>> viewReels, IEnumerable<int> bonusIcons)
        {
            return new FuncIntervalAction(() =>
            {
                for (var i = 0; i < viewReels.Count; ++i)
                {
                    foreach (var icon in viewReels[i].Intersect(bonusIcons))
                    {
                        var iconSceneObject = engine.IconModel.Icon(i, icon, false).Children[0] as ControlNode;
                        if (iconSceneObject != null)
                        {
                            iconSceneObject.PostStateMachineEvent("default");
                        }
                    }
                }
            });
        }
    }
}
