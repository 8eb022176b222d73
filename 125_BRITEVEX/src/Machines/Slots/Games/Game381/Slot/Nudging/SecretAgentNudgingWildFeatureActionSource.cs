/*
 * Plays the nudging-wild popup for this game when the slot shows expanding icons, building one
 * sequence from the base class's collected actions. The popup instance is attached to the feature
 * holder, moved into position, animated while its sound plays and particles show, then reset to
 * default.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.DataPool.Model.Configurable;
using Monosyne.Scene.V3;
using SF.Common.Logging;
using BRITEVEX.AnimationActions.Hierarchy;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.NudgingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.NudgingWild;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.Progressibe;
using BRITEVEX.Machines.Slots.Games.Common.ResourceManagement_new;
using XLog;

namespace BRITEVEX.Machines.Slots.Games.Game381.Slot.Nudging
{
    public class SecretAgentNudgingWildFeatureActionSource : NudgingWildFeatureActionSource
    {
        /// <summary>
        /// Static logger shared by every instance of this class.
        /// </summary>
        private static readonly Logger Log = LogManager.Default.GetLogger("SecretAgentNudgingWildFeatureActionSource", null);

        public SecretAgentNudgingWildFeatureActionSource(string nudgingWildPath, string nudgingWildItemPattern) :
            base(nudgingWildPath, nudgingWildItemPattern)
        {
        }

        protected override AbstractIntervalAction StartSetFunc(
            IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext featureContext)
        {
            var currentViewDto = (NudgingWildFeatureDto)featureBuilderViewInfo.CurrentFeatureViewDto;
            
            // When no expanding icons are present, a zero-length empty action is returned, so
            // nothing is shown.
            if (!currentViewDto.SlotHasAnyExpandingIcons)
            {
                return new EmptyIntervalAction(0);
            }

            var nudgingResource = featureBuilderViewInfo.GetResourceReferenceByPath("slot/popups/nudging/scene.object");

            // The instance is created only when the resource exists but has no instance, and this
            // case is logged as an error.
            if (nudgingResource != null && nudgingResource.Instance == null)
            {
                Log.Error(LogCategory.Machine, "StartSetFunc. nudgingResource.Instance is null and will be created.");
                nudgingResource.Create();
            }

            // Nodes are found by breadth-first search under the popup instance. Their state
            // machines are read through lambdas, so each is resolved when its action runs.
            var renderParticles = nudgingResource.Instance.BfSearch<ControlNode>("rt_particles");
            var sound = nudgingResource.Instance.BfSearch<ControlNode>("sound_wild");
            
            var animationPositionActions = CollectPositionActions(featureContext, currentViewDto, nudgingResource);
            var animationActions = CollectAnimActions(currentViewDto, nudgingResource);
            var resetActions = CollectStaticActions(currentViewDto, nudgingResource);

            // Order matters: the popup must be attached and positioned before it animates. The
            // first parallel group finishes when the animations and the particles' "show" state
            // are all done, and only then are the particles, icons and sound reset.
            return new SeriesAction(
                new AddChildToHolderAction(FeatureHolder, nudgingResource.Instance, true),
                animationPositionActions,
                new ParallelInterval(
                    new ChangeStateAction("play", () => sound.StateMachine, false),
                    animationActions,
                    new WaitStateAction("show", () => renderParticles.StateMachine)
                    ),
                new ParallelInterval(
                    new ChangeStateAction("default", () => renderParticles.StateMachine, false),
                    resetActions,
                    new ChangeStateAction("default", () => sound.StateMachine, false)
                    )
                    );
        }


    }
}
