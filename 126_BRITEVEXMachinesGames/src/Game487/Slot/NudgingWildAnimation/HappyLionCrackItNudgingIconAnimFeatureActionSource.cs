/*
 * Plays the nudging-wild animation in two sets. "Start Set" loads the nudging scene, adds it to
 * the "holder_nudging" container, and for each reel in the DTO places its nudging_anim_item_N node
 * using engine 0's reel positions, then waits for that node's "anim_nudging" state, with all reels
 * running in parallel. "End Set" waits for the scene root to reach "default", then detaches and
 * disposes the resource. Both sets return an empty action when the DTO marks the full-stack
 * animation invalid. Resource is shared by the two sets and reassigned by each.
 */
using System;
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Games.Game487.Slot.NudgingWildAnimation.Dto;
using BRITEVEX.Machines.Slot.Common.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new.Actions;

namespace BRITEVEX.Machines.Games.Game487.Slot.NudgingWildAnimation
{
    public class HappyLionCrackItNudgingIconAnimFeatureActionSource : FeatureActionSourceBase
    {
        protected ContainerNode FeatureHolder;
        /// <summary>
        /// Both sets assign this from the same path, and the End Set chain removes and disposes
        /// whatever it holds when that chain runs.
        /// </summary>
        protected ResourceReference Resource;

        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            FeatureHolder = featureInitializeContext.RootScene.BfSearch<ContainerNode>("holder_nudging");
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {
                    "Start Set",(featureBuilderViewInfo, featureContext) => StartSetFunc(featureBuilderViewInfo, featureContext)
                },
                {
                    "End Set",(featureBuilderViewInfo, featureContext) => EndSetFunc(featureBuilderViewInfo, featureContext)
                }
            };
        }

        protected virtual AbstractIntervalAction StartSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            var dto = (HappyLionCrackItNudgingWildAnimDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            if (!dto.IsFullStackAnimValid)
            {
                // A zero-length action lets the feature chain continue without showing anything.
                return new EmptyIntervalAction(0);
            }
            Resource = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/nudgingAnim/scene.object");

            var parallelActionBuilder = ParallelActionBuilder.CreateActionBuilder();
            // Node lookups in the reel chains below are lambdas, so they run when the actions run,
            // not while the set is being built.
            parallelActionBuilder.Add(new AddChildToHolderAction(FeatureHolder, Resource.Instance, true));

            foreach (var reelWithNudgingAnim in dto.ReelsWithNudginAnim)
            {
                var reelChangePositionActionBuilder = SeriesActionBuilder.CreateActionBuilder();
                // Places nudging_anim_item_N for reel N using engine 0's position data; for reel 2
                // this is nudging_anim_item_2, the same node the wait below watches.
                reelChangePositionActionBuilder.Add(new ChangePositionOnReelAction(featureContext.PositionOnReelsDto.GetPositionOnReelsEngineDto(0), reelWithNudgingAnim, 0, () => Resource.Instance.BfSearch<ControlNode>($"nudging_anim_item_{reelWithNudgingAnim}"), false));
                reelChangePositionActionBuilder.Add(new WaitStateAction("anim_nudging", new StateMachineSource(() => Resource.Instance.BfSearch<ControlNode>($"nudging_anim_item_{reelWithNudgingAnim}").StateMachine)));
                // Each reel's series is appended to the parallel builder, so the reels animate
                // together rather than one after another.
                parallelActionBuilder.AppendBuilder(reelChangePositionActionBuilder);
            }

            return parallelActionBuilder.Build();
        }

        private AbstractIntervalAction EndSetFunc(IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext featureContext)
        {
            if (!((HappyLionCrackItNudgingWildAnimDto) featureBuilderViewInfo.CurrentFeatureViewDto).IsFullStackAnimValid)
            {
                // Matches the Start Set's guard, so nothing is removed or disposed when nothing
                // was added.
                return new EmptyIntervalAction(0);
            }

            // Fetches the reference again instead of relying on the value the Start Set left in
            // the field.
            Resource = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/nudgingAnim/scene.object");

            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // The wait comes first, so the scene is not removed until its root is back in
            // "default".
            actionBuilder.Add(new WaitStateAction("default",new StateMachineSource(() => Resource.ControlInstance.StateMachine)));
            actionBuilder.Add(new RemoveChildFromHolderAction(Resource.Instance, true));
            // Disposal runs last, after the instance is detached from the holder.
            actionBuilder.Add(new DisposeResourceAction(Resource));
            return actionBuilder.Build();
        }
    }
}
