/*
 * Wraps an animation player and a set of action factories around one scene node, so callers can
 * build series or parallel animations and play them. The constructor derives a channel name and a
 * resource id from the runtime type name. It then creates the factory container over a layered
 * resource provider rooted at the node, and drives the player from the frame pulse of the node's
 * game. Every animation played here goes through the one channel.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.State;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.Text;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Implementations;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3;

namespace BRITEVEX.TrophyMachine.WinningScreen.View
{
    public class WinningScreenAnimationView
    {
        private readonly IActionFactoryContainer _actionFactoryContainer;
        private readonly string _resourceId;
        private readonly string _animationChannelName;
        private readonly AnimationPlayer.Implementations.AnimationPlayer _animationPlayer;
        private readonly ContainerNode _sceneObject;

        public WinningScreenAnimationView(ContainerNode sceneObject)
        {
            _sceneObject = sceneObject;

            // Both names come from the runtime type, so a subclass gets its own channel and
            // resource id, such as "<TypeName>_animationChannel".
            _animationChannelName = $"{GetType()}_animationChannel";
            _resourceId = $"{GetType()}_resourceId";

            _actionFactoryContainer = GetActionFactoryContainer();
            _animationPlayer = new AnimationPlayer.Implementations.AnimationPlayer(_sceneObject.Game.FramePulse, 1, new EmptyAnimationPlayerLogger());
        }

        /// <summary>
        /// Plays the action on the single channel and returns the player's task for that channel
        /// finishing. The token is passed straight through to the player.
        /// </summary>
        public Task PlayAnimation(AbstractIntervalAction action, CancellationToken token)
        {
            return _animationPlayer.PlayAndWaitForChannelFinished(_animationChannelName, action, token);
        }

        /// <summary>
        /// Both builders share one factory container, so their actions resolve resources through
        /// the same cached provider.
        /// </summary>
        public IAnimationBuilder CreateSeriesAnimationBuilder()
        {
            return AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(_actionFactoryContainer);
        }

        public IAnimationBuilder CreateParallelAnimationBuilder()
        {
            return AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(_actionFactoryContainer);
        }

        private IActionFactoryContainer GetActionFactoryContainer()
        {
            // Resource lookups pass from the outer cache through the nested-path and validation
            // layers down to the provider rooted at this node.
            var resourceProvider = new ResourceProviderWithCache(
                new ResourceProviderWithNestedPath(
                    new ResourceProviderWithValidation(
                        new ResourceProvider(_resourceId, _sceneObject, false))));
            // Event dispatching and the reel engine get empty factories, and the wheel factory
            // starts with an empty dictionary of sector rotation factories. The sound factory's
            // second argument and the last three arguments are null.
            return new ActionFactoryContainer(
                    new GeneralActionFactory(resourceProvider),
                    new EmptyEventDispatcherActionFactory(),
                    new GroupActionFactory(),
                    new PositionActionFactory(resourceProvider),
                    new SoundActionFactory(resourceProvider, null),
                    new StateActionFactory(resourceProvider),
                    new TextActionFactory(resourceProvider),
                    new EmptyReelEngineActionFactory(),
                    new MoveActionFactory(resourceProvider),
                    new RotationActionFactory(resourceProvider),
                    new HierarchyActionFactory(resourceProvider),
                    new ButtonActionFactory(resourceProvider),
                    new WheelActionFactory(
                        resourceProvider,
                        new Dictionary<string, ISectorWheelRotationAnimationFactory>()),
                    new ProgressBarActionFactory(resourceProvider),
                    new RenderTargetActionFactory(resourceProvider),
                    null,
                    null,
                    null);
        }
    }
}
