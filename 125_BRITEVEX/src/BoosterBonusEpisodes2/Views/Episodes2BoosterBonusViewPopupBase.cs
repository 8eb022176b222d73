/*
 * Base for booster bonus popups that return a bool, giving subclasses a private animation player
 * and builders for series and parallel animations. The constructor derives a channel name and
 * resource id from the runtime type, builds the action factory container on a resource provider
 * for the popup's scene object, and creates a player driven by the scene's frame pulse. Subclasses
 * build an action with the builders and play it on the single channel; stop, pause and resume all
 * act on this same player.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.State;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.Text;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.AnimationPlayer;
using BRITEVEX.AnimationPlayer.Contracts;
using BRITEVEX.AnimationPlayer.Implementations;
using BRITEVEX.AnimationBuilder.Contracts.Builders;
using BRITEVEX.AnimationBuilder.Implementation.Builders;
using Monosyne.Actions.Interval;

namespace BRITEVEX.BoosterBonusEpisodes2.Views
{
    public class Episodes2BoosterBonusViewPopupBase : PopupV3<bool>
    {
        private IActionFactoryContainer _actionFactoryContainer;
        private string _resourceId;
        private string _animationChannelName;
        private AnimationPlayer.Implementations.AnimationPlayer _animationPlayer;

        protected Episodes2BoosterBonusViewPopupBase(ContainerNode node, IHierarchicContentManager contentManager) : base(node,
            contentManager)
        {
            // These names must be set before GetActionFactoryContainer runs, because the resource
            // provider is created with _resourceId. Deriving them from GetType() gives each
            // subclass its own channel and resource id.
            _animationChannelName = $"{GetType()}_animationChannel";
            _resourceId = $"{GetType()}_resourceId";
            
            _actionFactoryContainer = GetActionFactoryContainer();
            _animationPlayer = new AnimationPlayer.Implementations.AnimationPlayer(_sceneObject.Game.FramePulse, 1, new EmptyAnimationPlayerLogger());
        }

        protected Task PlayAnimation(AbstractIntervalAction action, CancellationToken token = default)
        {
            // The returned task follows the channel to its end, so awaiting it waits for the whole
            // action.
            return _animationPlayer.PlayAndWaitForChannelFinished(_animationChannelName, action, token);
        }

        protected IAnimationBuilder CreateSeriesAnimationBuilder()
        {
            return AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateSeries(_actionFactoryContainer);
        }

        protected IAnimationBuilder CreateParallelAnimationBuilder()
        {
            return AnimationBuilder.Implementation.Builders.AnimationBuilder.CreateParallel(_actionFactoryContainer);
        }

        /// <summary>
        /// Does not stop at once: it waits for the channel's current animation to finish and only
        /// then stops the channel, without blocking the caller.
        /// </summary>
        protected void StopAnimation()
        {
            _animationPlayer.WaitForChannelFinished(_animationChannelName, CancellationToken.None)
                .Then(() => { _animationPlayer.StopChannel(_animationChannelName); }, CancellationToken.None);
        }

        /// <summary>
        /// Pauses the whole player; this class only ever uses the one channel on it.
        /// </summary>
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
            // Requests pass through caching, then nested-path resolution, then validation, before
            // reaching the base provider. This one cached provider is shared by every factory
            // below.
            var resourceProvider = new ResourceProviderWithCache(new ResourceProviderWithNestedPath(
                new ResourceProviderWithValidation(new ResourceProvider(_resourceId, _sceneObject, false))));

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
                new WheelActionFactory(resourceProvider, new Dictionary<string, ISectorWheelRotationAnimationFactory>()),
                new ProgressBarActionFactory(resourceProvider),
                new RenderTargetActionFactory(resourceProvider),
                null,
                null,
                null
            );
        }
    }
}
