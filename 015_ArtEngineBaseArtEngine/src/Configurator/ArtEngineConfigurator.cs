/*
 * Assembles an ArtEngineFactoryBuilder whose registrations say how each engine service is
 * produced: math, messenger manager, crash sender, resource manager, animation manager, animation
 * config parser and the executor map. The constructor keeps the injected services, and
 * CreateBuilder captures them in lambdas keyed by engine version, so nothing is built until a
 * factory calls those lambdas. Each lambda gets the factory f and reaches sibling services through
 * it; for example, the resource manager asks f for the crash sender. The resource manager lambda
 * reads the scene factory field when it runs, so a SetSceneFactory call made before then is the
 * one used.
 */
using System.Collections.Generic;
using Monosyne.Actions.Interval;
using Monosyne.Loaders;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Implementation;
using BRITEVEX.Messaging;
using SM.Scenes;
using System;
using System.Threading;
using ContentSystem.Scenes;
using ContentSystem;
using Monosyne.Content.Loaders;
// using ApiCommunication.API.Conveyor.EventBus; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Contracts.Api;
using BRITEVEX.Contracts.Session;
using ApiCommunication.API.Infra.Conveyor;
using SF.Common.Settings;
using Core.Crashes;
using EventBus;
using Monosyne;
using SF.Common.Utils;
using SF.Common.View.Communication;
using BRITEVEX.RemoteResourcesExtensions.Assets;

namespace ArtEngine.Base.ArtEngine.Configurator
{
    public class ArtEngineConfigurator
    {
        private readonly IEnumerable<IArtEngineBuilder> _artBuilders;
        private readonly ISlotomaniaMessagingService _messagingService;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IEventBusService _eventBus;
        private readonly Lazy<IExceptionReporter> _exceptionReporter;
        private readonly IUserSettingsProvider _popupSharingSettings;
        private readonly IObservableViewContext _observableViewContext;
        /// <summary>
        /// Not readonly because SetSceneFactory can replace it after construction.
        /// </summary>
        private IArtEngineSceneFactory _sceneFactory;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicatorBuilder _communicatorBuilder;
        private readonly IGameSession _gameSession;
        private readonly IMultiPathResolver _multiPathResolver;

        public ArtEngineConfigurator(
            IEnumerable<IArtEngineBuilder> artBuilders,
            IRemoteAssetsHandler assetsHandler,
            IEventBusService eventBus,
            Lazy<IExceptionReporter> exceptionReporter,
            IUserSettingsProvider popupSharingSettings,
            IArtEngineSceneFactory sceneFactory,
            IObservableViewContext observableViewContext,
            ISlotomaniaMessagingService messagingService,
            IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder communicatorBuilder,
            IGameSession gameSession,
            IMultiPathResolver multiPathResolver
        )
        {
            _artBuilders = artBuilders;
            _messagingService = messagingService;
            _assetsHandler = assetsHandler;
            _eventBus = eventBus;
            _exceptionReporter = exceptionReporter;
            _popupSharingSettings = popupSharingSettings;
            // The injected factory becomes the only member of a MultiSceneFactory, and
            // SetSceneFactory later replaces this whole wrapper, not an entry inside it.
            _sceneFactory = new MultiSceneFactory(new[]
            {
                sceneFactory
            });
            _observableViewContext = observableViewContext;
            _communicatorBuilder = communicatorBuilder;
            _requestConveyor = requestConveyor;
            _gameSession = gameSession;
            _multiPathResolver = multiPathResolver;
        }

        public ArtEngineFactoryBuilder CreateBuilder(string info, IDataBuilder dataBuilderCore, IFramePulse framePulse, CancellationToken token)
        {
            // One repository is made per builder and bound to the given token, and every executor
            // map this builder's lambda produces shares that same instance.
            var animationRepository = new AnimationRepository(token);
            var builder = new ArtEngineFactoryBuilder();
            // Two math versions are registered: DefaultVersion gets the plain implementation, and
            // version 2 gets one that also takes the factory's crash sender.
            builder.AddMathFunc(ArtEngineVersion.DefaultVersion, f => new ArtEngineCoreMath());
            builder.AddMathFunc(2, f => new ArtEngineCoreMath2(f.CreateCrashSender()));
            builder.AddMessengerManagerFunc(ArtEngineVersion.DefaultVersion, () => new MessengerManagerBase(_messagingService));
            // The exception reporter is Lazy, so its Value is first read when this lambda runs,
            // not when the builder is made.
            builder.AddCrashSenderFunc(ArtEngineVersion.DefaultVersion, () => new ArtEngineCrashSender(_exceptionReporter.Value, info));
            builder.AddResourceManagerFunc(ArtEngineVersion.DefaultVersion, f => new ResourceManager(
                _sceneFactory,
                _assetsHandler,
                _multiPathResolver,
                f.CreateCrashSender()));
            builder.AddAnimationManagerFunc(ArtEngineVersion.DefaultVersion, f => new AnimationManager(f.CreateCrashSender()));
            builder.AddConfAnimationParserFunc(ArtEngineVersion.DefaultVersion, f => new ConfAnimationParser(f.CreateMath(), f.CreateCrashSender()));
            // Math, resource manager and crash sender all come from the same factory f, so with a
            // caching factory the executors get the same instances the other services received.
            builder.AddExecutorCollectionFunc(ArtEngineVersion.DefaultVersion, f => CreateBaseExecutorCollectionList(dataBuilderCore, f.CreateMath(),
                f.CreateResourceManager(), framePulse, animationRepository, f.CreateCrashSender()));
            return builder;
        }

        /// <summary>
        /// Builds a standalone crash sender outside any factory, with the same reporter and the
        /// given info string.
        /// </summary>
        public IArtEngineCrashSender CreateCrashSender(string info)
        {
            return new ArtEngineCrashSender(_exceptionReporter.Value, info);
        }

        public void SetSceneFactory(IArtEngineSceneFactory sceneFactory)
        {
            _sceneFactory = sceneFactory;
        }

        /// <summary>
        /// Initialises a fresh BaseExecutorCollection with the per-call services and the injected
        /// ones, then returns the map it builds for the data builder; each entry maps a string key
        /// to a function that makes an executor from an object and a list of executors.
        /// </summary>
        private Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>> CreateBaseExecutorCollectionList(IDataBuilder builder, IArtEngineMath math, IResourceManager resourceManager, IFramePulse framePulse, AnimationRepository animationRepository, IArtEngineCrashSender artEngineCrashSender)
        {
            var baseExecCollection = new BaseExecutorCollection();
            baseExecCollection.Init(_artBuilders, framePulse, math, resourceManager, _observableViewContext.ViewContext, animationRepository,
                artEngineCrashSender, _eventBus, _popupSharingSettings, _requestConveyor, _communicatorBuilder, _gameSession);
            return baseExecCollection.GetExecutorMap(builder);
        }
    }
}
