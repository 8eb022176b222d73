/*
 * Builds the action factory container used for social bonus game animations. The constructor only
 * stores the event bus publisher, web image loader, gamer settings and in-room flag. Each call to
 * GetActionFactoryContainer resolves one resource provider and creates new factories that share
 * it. Sound is the only factory chosen by the flag. Reel and wheel steps always get do-nothing
 * factories.
 */
using EventBus;
using SF.Common.Network;
using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.State;
using BRITEVEX.AnimationBuilder.Implementation.ActionFactories.Text;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.Contracts.Settings;
using System.Collections.Generic;
using ButtonActionFactory = BRITEVEX.AnimationBuilder.Implementation.ActionFactories.ButtonActionFactory;
using ProgressBarActionFactory = BRITEVEX.AnimationBuilder.Implementation.ActionFactories.ProgressBarActionFactory;
using RenderTargetActionFactory = BRITEVEX.AnimationBuilder.Implementation.ActionFactories.RenderTargetActionFactory;

namespace BRITEVEX.SocialBonus.Common
{
    public class SocialBonusGameActionFactoryContainerProvider : ActionFactoryContainerProviderBase
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        private readonly IWebImageLoader _webImageLoader;

        private readonly IGamerSettings _gamerSettings;

        /// <summary>
        /// When true, sound actions come from StubSoundActionFactory, so the animations play with
        /// no sound; when false, SoundActionFactory gets the gamer settings.
        /// </summary>
        private readonly bool _isInRoom;

        public SocialBonusGameActionFactoryContainerProvider(IEventBusPublisher eventBusPublisher, 
            IWebImageLoader webImageLoader, 
            IGamerSettings gamerSettings, 
            bool isInRoom)
        {
            _eventBusPublisher = eventBusPublisher;
            _webImageLoader = webImageLoader;
            _gamerSettings = gamerSettings;
            _isInRoom = isInRoom;
        }

        /// <summary>
        /// The resource provider is fetched once by the key "BonusGameDefaultResourceProvider"
        /// through the base class and shared by every factory that takes one. New factory instances
        /// are made on every call.
        /// </summary>
        public override IActionFactoryContainer GetActionFactoryContainer(List<IResourceProvider> resourceProviders, Dictionary<string, ObjectPath> resourceIdMapping)
        {
            IResourceProvider resourceProvider = GetResourceProvider("BonusGameDefaultResourceProvider", resourceProviders, resourceIdMapping);
            GeneralActionFactory generalActionFactory = new GeneralActionFactory(resourceProvider);
            // Events raised by animations go out on the "BRITEVEX.SocialBonus" channel, which the
            // controller also listens on.
            EventBusEventActionFactory eventActionFactory = new EventBusEventActionFactory("BRITEVEX.SocialBonus", _eventBusPublisher);
            GroupActionFactory groupActionFactory = new GroupActionFactory();
            PositionActionFactory positionActionFactory = new PositionActionFactory(resourceProvider);
            ISoundActionFactory soundActionFactory = _isInRoom
                ? (ISoundActionFactory) new StubSoundActionFactory()
                : new SoundActionFactory(resourceProvider, _gamerSettings);
            StateActionFactory stateActionFactory = new StateActionFactory(resourceProvider);
            TextActionFactory textActionFactory = new TextActionFactory(resourceProvider);
            // The empty reel factory and the wheel stub below mean that reel or wheel steps in
            // these animations resolve to factories with no real engine behind them.
            EmptyReelEngineActionFactory reelActionFactory = new EmptyReelEngineActionFactory();
            MoveActionFactory moveActionFactory = new MoveActionFactory(resourceProvider);
            RotationActionFactory rotationActionFactory = new RotationActionFactory(resourceProvider);
            HierarchyActionFactory hierarchyActionFactory = new HierarchyActionFactory(resourceProvider);
            ButtonActionFactory buttonActionFactory = new ButtonActionFactory(resourceProvider);
            IWheelActionFactory wheelActionFactory = new StubWheelActionFactory();
            ProgressBarActionFactory progressBarActionFactory = new ProgressBarActionFactory(resourceProvider);
            RenderTargetActionFactory renderTargetActionFactory = new RenderTargetActionFactory(resourceProvider);
            // The image factory is the only one that also gets the web image loader, next to the
            // shared resource provider.
            ImageActionFactory imageActionFactory = new ImageActionFactory(resourceProvider, _webImageLoader);
            ScaleActionFactory scaleActionFactory = new ScaleActionFactory(resourceProvider);
            DrawActionFactory drawActionFactory = new DrawActionFactory(resourceProvider);
            // The arguments are positional, so this order must match the ActionFactoryContainer
            // constructor's parameter order exactly.
            return new ActionFactoryContainer(
                    generalActionFactory,
                    eventActionFactory,
                    groupActionFactory,
                    positionActionFactory,
                    soundActionFactory,
                    stateActionFactory,
                    textActionFactory,
                    reelActionFactory, 
                    moveActionFactory, 
                    rotationActionFactory,
                    hierarchyActionFactory,
                    buttonActionFactory,
                    wheelActionFactory,
                    progressBarActionFactory,
                    renderTargetActionFactory,
                    imageActionFactory,
                    scaleActionFactory,
                    drawActionFactory);
        }
    }
}
