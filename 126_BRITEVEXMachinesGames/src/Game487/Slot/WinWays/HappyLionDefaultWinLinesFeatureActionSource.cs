/*
 * Extends the default win-line animations with a nudging animation. For each icon whose
 * DrawableIndex is 3, a per-reel animation item from the nudging scene is shown, and that reel's
 * three cells are then rewritten to LionWildNudgeIconId. OnInitialize stores the "holder_nudging"
 * container and the line render object. GeneralWinLinesAnimationFunc stores the feature context
 * and the nudging resource before delegating to the base. The icon helpers read those stored
 * fields, so they depend on GeneralWinLinesAnimationFunc having run first. The extra
 * "DisposeActions" set disposes the last stored resource.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using BRITEVEX.AnimationActions;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.WinLines;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Games.Game487.Slot.WinWays
{
    public class HappyLionDefaultWinLinesFeatureActionSource : DefaultWinLinesFeatureActionSource
    {
        /// <summary>
        /// Draw id written into rows 0 to 2 of the animated reel once the dance has played.
        /// </summary>
        private const int LionWildNudgeIconId = 18;
        private const int NoIconId = -1;

        private ContainerNode _featureHolder;
        /// <summary>
        /// Both fields are overwritten on every GeneralWinLinesAnimationFunc call and are null
        /// before the first call.
        /// </summary>
        private ResourceReference _resource;
        private IActionFeatureContext _featureContext;
        private IReelsLinesObject _lineRenderObject;

        /// <summary>
        /// Null is passed to the base for both constructor arguments.
        /// </summary>
        public HappyLionDefaultWinLinesFeatureActionSource() : base(null, null)
        {
        }

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            // The cast throws unless the context is a FeatureInitializeContext; LineRenderObject
            // is read from that concrete type.
            FeatureInitializeContext targetContext = (FeatureInitializeContext) featureInitializeContext;
            // BfSearch finds the "holder_nudging" container by a breadth-first search of the scene
            // tree.
            _featureHolder =
                ((AbstractNode) featureInitializeContext.RootScene).BfSearch<ContainerNode>("holder_nudging");
            _lineRenderObject = targetContext.LineRenderObject;
            base.OnInitialize(featureInitializeContext);
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>
        > FillAnimationSets()
        {
            Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>
            > animationsSets
                = base.FillAnimationSets();

            // Dictionary.Add throws ArgumentException if the base set already contains the key
            // "DisposeActions".
            animationsSets.Add("DisposeActions", DisposeSetFunc);
            
            return animationsSets;
        }

        protected override AbstractIntervalAction StartAnimationOnIcon(WinLineDto winLineDto, IconIndex iconIndex,
            int leadIconLine)
        {
            if (iconIndex.DrawableIndex == 3)
            {
                IActionBuilder seriesActionBuilder = SeriesActionBuilder.CreateActionBuilder();
                seriesActionBuilder.Add(new AddChildToHolderAction(_featureHolder, _resource.Instance, true));
                ChangeIconPositionOnReel(iconIndex, seriesActionBuilder);

                IActionBuilder iconsParallelBuilder =
                    ParallelActionBuilder.CreateActionBuilder();

                // The helper appends the parallel builder to the series, so clearing and dancing
                // start together and the series waits for both.
                RemoveIconsAndPlayDanceAnimation(iconIndex, iconsParallelBuilder, seriesActionBuilder);
                AddIconsAndChangeAnimationToStaticState(iconIndex, seriesActionBuilder);
                
                return seriesActionBuilder.Build();
            }

            return ActionPlans.Line.StartAnimationOnIcon(ReelEngine, iconIndex.Reel, leadIconLine,
                winLineDto.AnimationName);
        }

        protected override AbstractIntervalAction GetAllWinLineAnimation(WinLineDto winLineDto)
        {
            // After a 50 delay, the batch of all lines is drawn and blinks with the configured
            // duration and iteration count. The lines are cleared only after the blink ends.
            return new SeriesAction(
                new DelayAction(50),
                ActionPlans.Line.AddLinesToDraw(_lineRenderObject, winLineDto.AnimationAllLinesDataItem.LinesBatch),
                new GeneralWinBlinkAction(_lineRenderObject, winLineDto.LineConfigInfo.BlinkDuration,
                    winLineDto.LineConfigInfo.BlinkIterations),
                ActionPlans.Line.ClearLines(_lineRenderObject)
            );
        }

        protected override AbstractIntervalAction GeneralWinLinesAnimationFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            // Stored before delegating so that the icon helpers, which read these fields, use this
            // call's context and resource.
            _featureContext = featureContext;
            _resource = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/nudgingAnim/scene.object");
            return base.GeneralWinLinesAnimationFunc(featureBuilderViewInfo, featureContext);
        }

        private void AddIconsAndChangeAnimationToStaticState(IconIndex iconIndex, IActionBuilder seriesActionBuilder)
        {
            // Indices 0, 1 and 2 cover the three rows of the reel given by iconIndex.Reel.
            for (int i = 0; i < 3; i++) // Put payline wild icons
            {
                seriesActionBuilder.Add(new ChangeReelIconDrawIdAction(ReelEngine, LionWildNudgeIconId, iconIndex.Reel,
                    i, true));
            }

            // The item id is built from the reel index, for example reel 2 gives
            // "nudging_anim_item_2", and it is looked up only when the action runs.
            seriesActionBuilder.Add(new ChangeStateAction("static",
                () => _resource.Instance.BfSearch<ControlNode>($"nudging_anim_item_{iconIndex.Reel}").StateMachine,
                false));
        }

        private void RemoveIconsAndPlayDanceAnimation(IconIndex iconIndex, IActionBuilder iconsParallelBuilder,
            IActionBuilder seriesActionBuilder)
        {
            // For icons on any other line, only the dance wait is added to the parallel group.
            if (iconIndex.Line == 1)
            {
                for (int i = 0; i < 3; i++)
                {
                    iconsParallelBuilder.Add(new ChangeReelIconDrawIdAction(ReelEngine, NoIconId, iconIndex.Reel,
                        i, true));
                }
            }
            
            // Play dance animation
            iconsParallelBuilder.Add(new WaitStateAction("anim_nudging", new StateMachineSource(() =>
                _resource.Instance.BfSearch<ControlNode>($"nudging_anim_item_{iconIndex.Reel}").StateMachine)));
            seriesActionBuilder.AppendBuilder(iconsParallelBuilder);
        }

        private void ChangeIconPositionOnReel(IconIndex iconIndex, IActionBuilder seriesActionBuilder)
        {
            // The reel's animation item is placed using engine 0's position data, with
            // iconIndex.Reel and 0 passed as the position arguments.
            seriesActionBuilder.Add(new ChangePositionOnReelAction(
                _featureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(0),
                iconIndex.Reel, 0, () =>
                    _resource.Instance.BfSearch<ControlNode>($"nudging_anim_item_{iconIndex.Reel}"), false));
        }
        
        /// <summary>
        /// Both parameters are ignored. If no resource has been stored yet, the result is an empty
        /// series.
        /// </summary>
        private AbstractIntervalAction DisposeSetFunc(IFeatureBuilderViewInfo arg1, IActionFeatureContext arg2)
        {
            var ab = SeriesActionBuilder.CreateActionBuilder();

            if (_resource != null)
            {
                ab.Add(new DisposeResourceAction(_resource));
            }

            return ab.Build();
        }
    }
}
