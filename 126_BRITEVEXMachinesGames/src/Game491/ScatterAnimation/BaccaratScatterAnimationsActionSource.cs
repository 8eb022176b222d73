/*
 * Builds the scatter-icon animation for the numbers-drawing feature. IconsAnimationAction goes
 * through CollectAnimations, which adds the popup resource to its holder and then, for each icon
 * in the DTO, moves that reel's popup item over the icon and appends that icon's animation, so
 * icons animate one after another. The trigger animation shows the drawn number, waits for the
 * matching trigger state and, for "blue", swaps the reel icon entity and copies the number onto
 * it. A retrigger variant of the same loop dispatches a free-spin event per icon with a running
 * count. DoBeforeEndAction adds nothing before the feature ends.
 */
using System;
using System.Linq;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NumbersDrawing;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.IconsAnimation;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;


namespace BRITEVEX.Machines.Games.Game491.ScatterAnimation
{
    class BaccaratScatterAnimationsActionSource : NumbersDrawingFeatureActionSource
    {
        public BaccaratScatterAnimationsActionSource() : base(0) { }
        
        /// <summary>
        /// Uses the trigger variant, so no closing delay is added.
        /// </summary>
        protected override AbstractIntervalAction IconsAnimationAction(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            return CollectAnimations(featureBuilderViewInfo, featureContext, BuildIconTriggerAnimation, false);
        }

        /// <summary>
        /// A zero-length action keeps the step in the sequence without adding time.
        /// </summary>
        protected override AbstractIntervalAction DoBeforeEndAction(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            return new EmptyIntervalAction(0);
        }
        /// <summary>
        /// When the current DTO is not a NumbersDrawingDto, an empty action is returned so the
        /// caller still gets something to run.
        /// </summary>
        private AbstractIntervalAction IntroWildReelsIconAction(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var dto = featureBuilderViewInfo.CurrentFeatureViewDto as NumbersDrawingDto;

            if (dto == null)
            {
                return new EmptyIntervalAction(0);
            }

            return WildReelsIconAction(dto, featureBuilderViewInfo);
        }

        /// <summary>
        /// Hides the popup item of every "red" icon, all in parallel; icon id 18 uses the
        /// "hide_red_0" state and other ids use "hide_red". Only if at least one red icon was found
        /// does it also wait on the wild_sound "play" state and show red_1, and those run alongside
        /// the hides.
        /// </summary>
        private AbstractIntervalAction WildReelsIconAction(IconsAnimationFeatureDto dto, IFeatureBuilderViewInfo featureBuilderViewInfo)
        {
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            var resource = featureBuilderViewInfo.GetResourceReferenceByPath(IconsResourcePath);
            // Stays false when no icon is red, so the sound and the red_1 show are skipped
            // entirely.
            var start = false;
            foreach (var iconsAnimationFeatureInfo in dto.IconAnimationInfos)
            {
                var numbersInfo = iconsAnimationFeatureInfo.IconAnimationInfo as NumbersDrawingInfo;
                if (numbersInfo != null && numbersInfo.NumberDrawingType == "red")
                {
                    var iconControl = resource.Instance.BfSearch<ControlNode>($"item_{iconsAnimationFeatureInfo.IconInfo.ReelIndex}");
                    var iconState = iconsAnimationFeatureInfo.IconInfo.IconId == 18 ? "red_0": "red";
                    actionBuilder.Add(new ChangeStateAction($"hide_{iconState}", () => iconControl.StateMachine));
                    start = true;
                }
            }
            if (start)
            {
                var iconRtControl = resource.Instance.BfSearch<ControlNode>("red_1");
                var soundControl = resource.Instance.BfSearch<ControlNode>("wild_sound");
                actionBuilder.Add(new WaitStateAction("play", new StateMachineSource(() => soundControl.StateMachine)));
                actionBuilder.Add(new ChangeStateAction("show", () => iconRtControl.StateMachine));
            }
            
            return actionBuilder.Build();
        }

        /// <summary>
        /// In series it writes the drawn number into the control's text and waits for the
        /// "triger_&lt;type&gt;" state to finish. For "blue" it then replaces the icon entity at
        /// the icon's position and sets the new icon's text to the same number. If the info is not
        /// a NumbersDrawingInfo, the result is an empty series.
        /// </summary>
        private AbstractIntervalAction BuildIconTriggerAnimation(IconsAnimationFeatureInfo numbersInfo,
            ControlNode control, int freeSpins)
        {
            var seriesActionBuilder = SeriesActionBuilder.CreateActionBuilder();

            var iconResulInfo = numbersInfo.IconAnimationInfo as NumbersDrawingInfo;
            if (iconResulInfo != null)
            {
                string numberType = iconResulInfo.NumberDrawingType;
                var iconNumber = iconResulInfo.NumberToDraw.ToString();
                seriesActionBuilder.Add(new ChangeTextAction(iconNumber, () => control, false));
                seriesActionBuilder.Add(new WaitStateAction($"triger_{numberType}", new StateMachineSource(() => control.StateMachine)));
                if (numberType == "blue")
                {
                    int reelIndex = numbersInfo.IconInfo.ReelIndex;
                    // IconReplaceMapping is indexed by reel, so it needs an entry for every reel
                    // that can hold a blue scatter.
                    int iconIndex = BaccaratConstants.IconReplaceMapping[reelIndex];
                    // The text change runs after the replacement command, so it reaches the entity
                    // just placed, looked up by reel index and the mapped icon id.
                    seriesActionBuilder.Add(new SeriesAction(new RunCommandAction(new ReplaceIconEntitiesByPositionsCommand(ReelsEngine, iconIndex, new[] { numbersInfo.IconInfo.Position })),
                        new FuncIntervalAction(() =>
                        {
                            ReelsEngine.IconModel.Icon(reelIndex, iconIndex, false).ChangeText(iconNumber);
                        })));
                }
            }

            return seriesActionBuilder.Build();
        }
        /// <summary>
        /// The iconAnimation callback receives each info, its popup control and the running
        /// free-spin count. With retrigger set, a DelayAction of 500 closes the series.
        /// </summary>
        private AbstractIntervalAction CollectAnimations(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext, Func<IconsAnimationFeatureInfo, ControlNode, int, AbstractIntervalAction> iconAnimation, bool retrigger)
        {
            var resource = featureBuilderViewInfo.GetResourceReferenceByPath(IconsResourcePath);
            var dto = featureBuilderViewInfo.CurrentFeatureViewDto as NumbersDrawingDto;

            var isntroSeries = SeriesActionBuilder.CreateActionBuilder();
            isntroSeries.Add(AddRessouurceToHolderFunc(featureBuilderViewInfo, featureContext));
            // This sets the count so that the first ++ in the loop gives the total minus (count -
            // 1). Example: with 10 free spins and 3 icons it starts at 7, and the icons get 8, 9
            // and 10.
            var freeSpins = dto.FreeSpinAmount - dto.IconAnimationInfos.Count();
            foreach (var featureInfo in dto.IconAnimationInfos)
            {
                // Controls are found by reel index, so two icons on the same reel would share one
                // item_ control.
                var control = resource.Instance.BfSearch<ControlNode>($"item_{featureInfo.IconInfo.ReelIndex}");
                isntroSeries.Add(new ChangePositionOnReelAction(featureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(), featureInfo.IconInfo, () => control, false));
                isntroSeries.Add(iconAnimation(featureInfo, control, ++freeSpins));
            }

            if (retrigger)
            {
                isntroSeries.Add(new DelayAction(500));
            }

            return isntroSeries.Build();
        }
        private AbstractIntervalAction RetriggerAnimationAction(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            return CollectAnimations(featureBuilderViewInfo, featureContext, BuildIconRetriggerAnimation, true);
        }

        /// <summary>
        /// In series it waits for the "anim_&lt;type&gt;" state, then dispatches
        /// OnRetriggerFreeSpinEvent with the count handed in by CollectAnimations, so the last
        /// icon's event carries dto.FreeSpinAmount. For "blue" it also replaces the icon entity at
        /// that position with id 25.
        /// </summary>
        private AbstractIntervalAction BuildIconRetriggerAnimation(IconsAnimationFeatureInfo numbersInfo, ControlNode control, int freeSpins)
        {
            var seriesActionBuilder = SeriesActionBuilder.CreateActionBuilder();

            var iconResulInfo = numbersInfo.IconAnimationInfo as NumbersDrawingInfo;
            if (iconResulInfo != null)
            {
                string numberType = iconResulInfo.NumberDrawingType;
                seriesActionBuilder.Add(new WaitStateAction($"anim_{numberType}", new StateMachineSource(() => control.StateMachine)));
                seriesActionBuilder.Add(new DispatchEventAction(SlotEventDispatcher, new OnRetriggerFreeSpinEvent(freeSpins)));
                seriesActionBuilder.AddIf(numberType == "blue", new RunCommandAction(new ReplaceIconEntitiesByPositionsCommand(ReelsEngine, 25, new[] { numbersInfo.IconInfo.Position })));
            }

            return seriesActionBuilder.Build();
        }
    }
}
