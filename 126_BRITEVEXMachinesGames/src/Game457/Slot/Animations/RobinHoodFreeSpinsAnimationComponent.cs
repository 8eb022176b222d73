/*
 * Adds the free-spin multiplier animations to the free-spins flow: when stopping free spins is
 * requested it runs the multiplier feature's "AnimateMultiplayerSetId" set alongside the base stop
 * animation, and after win lines it plays the feature's "HideMultiplayerSetId" set. Both look the
 * feature up by the id "FreeSpinMultiplayerFeature", so nothing extra plays when that feature was
 * not detected for the spin.
 */
using Monosyne.Actions.Interval;
using Monosyne.Events;
using BRITEVEX.AnimationActions.Atomic;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Core;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.DataDrivenAnimationComponents;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;

namespace BRITEVEX.Machines.Games.Game457.Slot.Animations
{
    public class RobinHoodFreeSpinsAnimationComponent : DataDrivenFreeSpinsAnimationComponent
    {
        public RobinHoodFreeSpinsAnimationComponent(MachinesEventAggregator machinesEventAggregator,
            ReelsAnimationBuilderComponent reelsAnimationBuilderComponent)
            : base(machinesEventAggregator, reelsAnimationBuilderComponent, null)
        {
        }

        protected override AbstractIntervalAction BuildRequestToStopFreeSpinsAnimation(
            SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var parallelActionBuilder = CompositeActionBuilder.CreateParallelActionBuilder(FeaturesEventDto);

            parallelActionBuilder.AddSetIfFeatureAvailable("FreeSpinMultiplayerFeature", "AnimateMultiplayerSetId");
            parallelActionBuilder.Add(base.BuildRequestToStopFreeSpinsAnimation(currentResponse, previousResponse));

            return parallelActionBuilder.Build();
        }

        /// <summary>
        /// When the feature is absent a zero-length empty action is returned, so the caller always
        /// gets an action to chain.
        /// </summary>
        protected override AbstractIntervalAction GetFeatureAnimationAfterWinLines()
        {
            if (FeaturesEventDto.IsFeatureAvailable("FreeSpinMultiplayerFeature"))
            {
                return FeaturesEventDto.GetAnimationById("FreeSpinMultiplayerFeature", "HideMultiplayerSetId");
            }

            return new EmptyIntervalAction(0);
        }
    }
}
