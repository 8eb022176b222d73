/*
 * Provides a popup base class whose subclasses build animations from scene resources and play them
 * on one channel of a private animation player. The constructor derives the channel name and
 * resource id from the runtime type, builds the action factory container from that resource id,
 * and then creates the player on the game's frame pulse. Both builder methods share that
 * container, and PlayAnimation awaits the resulting action on the channel. Pause, resume and stop
 * all act on the same player and channel.
 */
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.State;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.Text;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Implementations;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Actions.Interval;
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace BRITEVEX.TrophyMachine.Game.View
{
    public class MachineAnimationPopupViewBase : PopupV3<bool>
    {
        private IActionFactoryContainer _actionFactoryContainer;
        private string _resourceId;
        private string _animationChannelName;
        private BRITEVEX.AnimationPlayer.Implementations.AnimationPlayer _animationPlayer;

        protected MachineAnimationPopupViewBase(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            // Both strings start with the runtime type name, so each subclass gets its own channel
            // and resource id: the full type name followed by _animationChannel or _resourceId.
            _animationChannelName = $"{GetType()}_animationChannel";
            _resourceId = $"{GetType()}_resourceId";
            // This call must come after _resourceId is assigned, because the resource provider
            // built here captures _resourceId along with _sceneObject.
            _actionFactoryContainer = GetActionFactoryContainer();
            _animationPlayer = new BRITEVEX.AnimationPlayer.Implementations.AnimationPlayer(_sceneObject.Game.FramePulse, 1, new EmptyAnimationPlayerLogger());
        }

        protected Task PlayAnimation(AbstractIntervalAction action, CancellationToken token)
        {
            // The returned task finishes when the player reports the shared channel finished, and
            // the token is handed to the player.
            return _animationPlayer.PlayAndWaitForChannelFinished(_animationChannelName, action, token);
        }

        protected IAnimationBuilder CreateSeriesAnimationBuilder()
        {
            return BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(_actionFactoryContainer);
        }

        protected IAnimationBuilder CreateParallelAnimationBuilder()
        {
            return BRITEVEX.AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(_actionFactoryContainer);
        }

        protected void StopAnimation()
        {
            // This does not cut the channel off: StopChannel is queued to run after the channel
            // finishes, and the task is dropped, so callers return at once.
            _animationPlayer
                .WaitForChannelFinished(_animationChannelName, CancellationToken.None)
                .Then(() => _animationPlayer.StopChannel(_animationChannelName), CancellationToken.None);
        }

        protected void PauseAnimationPlayer()
        {
            _animationPlayer.Pause();
        }

        protected void ResumeAnimationPlayer()
        {
            _animationPlayer.Resume();
        }

        private IActionFactoryContainer GetActionFactoryContainer()
        {
            // Four providers are nested, each wrapping the next, around a base provider keyed by
            // _resourceId on this popup's scene. One instance is shared by every factory below
            // that takes a provider.
            var resourceProvider = new ResourceProviderWithCache(new ResourceProviderWithNestedPath(
                new ResourceProviderWithValidation(new ResourceProvider(_resourceId, _sceneObject))));

            return new ActionFactoryContainer(
                generalActionFactory: new GeneralActionFactory(resourceProvider),
                eventActionFactory: new EmptyEventDispatcherActionFactory(),
                groupActionFactory: new GroupActionFactory(),
                positionActionFactory: new PositionActionFactory(resourceProvider),
                soundActionFactory: new SoundActionFactory(resourceProvider),
                stateActionFactory: new StateActionFactory(resourceProvider),
                textActionFactory: new TextActionFactory(resourceProvider),
                reelEngineActionFactory: new EmptyReelEngineActionFactory(),
                moveActionFactory: new MoveActionFactory(resourceProvider),
                rotationActionFactory: new RotationActionFactory(resourceProvider),
                hierarchyActionFactory: new HierarchyActionFactory(resourceProvider),
                buttonActionFactory: new ButtonActionFactory(resourceProvider),
                wheelActionFactory: new WheelActionFactory(resourceProvider, new Dictionary<string, ISectorWheelRotationAnimationFactory>()),
                progressBarActionFactory: new ProgressBarActionFactory(resourceProvider),
                renderTargetActionFactory: new RenderTargetActionFactory(resourceProvider));
        }
    }
}
