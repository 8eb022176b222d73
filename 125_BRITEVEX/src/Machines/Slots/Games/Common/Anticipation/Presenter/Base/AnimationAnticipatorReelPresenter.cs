/*
 * Builds the animation actions for a reel-anticipation presenter whose visuals are scene nodes
 * driven by state-machine events. For each reel event, EachReelAnim defers to the subclass's
 * GetAnimByReel. Show and Hide are helpers for that subclass code: Show posts "show" to a node and
 * adds it to the shared render object's anticipator list, and Hide only removes it from that list.
 * At the end, EndAnim posts "hide" to every reference anticipator and then removes all of them
 * from the list. StartAnim does nothing.
 */
using EventBus;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Component;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Presenter.Base
{
    public abstract class AnimationAnticipatorReelPresenter : BaseAnimationAnticipatorReelPresenter
    {
        public AnimationAnticipatorReelPresenter(
            int[] anticipatorsIds,
            IReadOnlyList<string> anticipaterPatterns,
            bool isBackgroundHolderUsage = false) : base(
                anticipatorsIds,
                anticipaterPatterns,
                isBackgroundHolderUsage)
        { }

        /// <summary>
        /// GetAnimByReel runs inside the returned action's delegate, so the subclass work happens
        /// when the action invokes it, not while the action sequence is being built. The event
        /// publisher is not passed on.
        /// </summary>
        public override AbstractIntervalAction EachReelAnim(int gameFieldIndex, int stoppedReelIndex, IFeatureBuilderViewInfo featureBuilderViewInfo,
            IActionFeatureContext actionFeatureContext, ReelEventTrigger reelEventTrigger, IEventBusPublisher eventBusPublisher)
        {
            return new FuncIntervalAction(
                () => GetAnimByReel(gameFieldIndex, stoppedReelIndex, featureBuilderViewInfo, actionFeatureContext, reelEventTrigger));
        }

        public override AbstractIntervalAction StartAnim(IFeatureBuilderViewInfo featureBuilderViewInfo,
        IActionFeatureContext actionFeatureContext)
        {
            return new EmptyIntervalAction();
        }

        public override AbstractIntervalAction EndAnim(IFeatureBuilderViewInfo featureBuilderViewInfo,
         IActionFeatureContext actionFeatureContext)
        {
            // The series order means every anticipator receives the "hide" event before Clear
            // removes all of them from the render object's list.
            IActionBuilder builder = SeriesActionBuilder.CreateActionBuilder();
            builder.Add(new FuncIntervalAction(HideMainSceneObject));
            builder.Add(new FuncIntervalAction(Clear));
            return builder.Build();
        }

        protected abstract void GetAnimByReel(int gameFieldIndex, int reelIndex,
            IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext,
            ReelEventTrigger reelEventTrigger);

        protected virtual void Show(int anticipatorId, int gameFieldIndex, int reelIndex)
        {
            // This throws if no reference anticipator matches (see GetSceneObject). The node must
            // also be a ControlNode, or the cast throws.
            ReferenceAnticipator reelObj = GetSceneObject(anticipatorId, gameFieldIndex, reelIndex);
            ((ControlNode)reelObj.Anticipator).PostStateMachineEvent("show");
            AnticipatorsRenderObject.Anticipators.Add(reelObj);
        }

        protected virtual void Hide(int anticipatorId, int gameFieldIndex, int reelIndex)
        {
            AnticipatorsRenderObject.Anticipators.Remove(GetSceneObject(anticipatorId, gameFieldIndex, reelIndex));
        }

        protected ReferenceAnticipator GetSceneObject(int anticipatorId, int gameFieldIndex, int reelIndex)
        {
            // First throws InvalidOperationException when Init built no entry for this id, game
            // field and reel, for instance for an id that the filter left out. When duplicates
            // exist, the earliest built entry wins.
            return ReferenceAnticipators.First(so => so.AnticipatorId == anticipatorId && so.GameField == gameFieldIndex && so.Reel == reelIndex);
        }

        private void HideMainSceneObject()
        {
            foreach (ReferenceAnticipator referenceAnticipator in ReferenceAnticipators)
            {
                ((ControlNode)referenceAnticipator.Anticipator).PostStateMachineEvent("hide");
            }
        }
    }
}
