/*
 * Wires the art-engine library into a slot machine and exposes read-only diagnostics from the
 * result. Init must run first because PrepareResource reads the stored context throughout.
 * PrepareResource then builds a factory for the context version, loads art, creates the animation
 * manager and parser, registers the base and machine executor collections with the parser, and
 * hands the parsed executors and their series order to the manager. The public managers and parser
 * stay null until PrepareResource has run, so Report, Graph, GraphDescendant and CreatExecutes
 * depend on that call.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ArtEngine.Base.ArtEngine.Configurator;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using Monosyne.Components;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Implementation;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Core
{
    public class ArtEngine
    {
        private readonly IDataBuilder _dataBuilder;
        private readonly ArtEngineConfigurator _artEngineConfigurator;

        /// <summary>
        /// Set only by Init; every later method that touches the context assumes it is non-null.
        /// </summary>
        private ArtEngineContext _context;

        public IConfAnimationParser AnimationParser { get; private set; }
        
        public IAnimationManager AnimationManager;

        public IResourceManager ResourceManager;

        public ArtEngine(IDataBuilder dataBuilder, ArtEngineConfigurator artEngineConfigurator)
        {
            _dataBuilder = dataBuilder;
            _artEngineConfigurator = artEngineConfigurator;
        }

        public void Init(ArtEngineContext context)
        {
            _context = context;
        }

        public void PrepareResource(string info, CancellationToken token)
        {
            // The scene factory is set on the configurator before CreateBuilder, so the builder is
            // created after the factory is in place.
            _artEngineConfigurator.SetSceneFactory(_context.SceneFactory);
            var builder = _artEngineConfigurator.CreateBuilder(info, _dataBuilder, ((GameComponent)_context.GameEnvironment.RootScene).Game.FramePulse, token);
            // Machine-specific executors are registered for the default version through a callback
            // that receives the factory. That callback reads the ResourceManager field when it
            // runs, not when it is registered.
            builder.AddMachineExecutorCollectionFunc(ArtEngineVersion.DefaultVersion,((f) => CreateMachineConfAnimationParser(f.CreateMath(), f.CreateCrashSender())));
            var factory = builder.Build(_context.Version);
            ResourceManager = factory.CreateResourceManager();
            // Art is loaded into the main root scene and the popups root scene before the
            // animation side is created.
            ResourceManager.LoadArt(_context.ConfDataRes, _context.RootScene, _context.PopupsRootScene, token);

            AnimationManager = factory.CreateAnimationManager();
            AnimationParser = factory.CreateConfAnimationParser();

            var baseExecutor = factory.CreateBaseExecutorCollection();
            // The base collection is added before the machine collection, and both are added
            // before AnimationParser.Init.
            AnimationParser.AddConfExec(baseExecutor);

            var machineExec = factory.CreateMachineExecutorCollection();
            AnimationParser.AddConfExec(machineExec);

            AnimationParser.Init(AnimationManager);

            var executors = CreatExecutes(_context.ConfDataAnim);
            // Executors and their series order are both derived from the same ConfDataAnim, so the
            // manager receives matching names.
            var order = AnimationParser.CreateSeriesExecutesList(_context.ConfDataAnim);

            AnimationManager.Init(executors, order, _context.Version);
        }

        /// <summary>
        /// Builds the machine executor collection from the context's services and the current
        /// ResourceManager, and returns its name-to-constructor map for the builder.
        /// </summary>
        private Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>> CreateMachineConfAnimationParser(IArtEngineMath math, IArtEngineCrashSender artEngineCrashSender)
        {
            var machineExecutorCollection = new MachineExecutorCollection();
            
            machineExecutorCollection.Init(_context.GameId, ((GameComponent)_context.GameEnvironment.RootScene).Game.FramePulse, ResourceManager, math, _context.LoadingOverlayFactory,
                _context.GameViewContext, _context.EventBus, _context.GameApiProvider, _context.ExecutionStrategies, artEngineCrashSender, _context.MachinesExecutionStrategies, _context.BalanceProvider,
                _context.GetReelEnginesFunc(), _context.GetSlotEventDispatcherFunc());

            Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>> executorMap = machineExecutorCollection.GetExecutorMap(_dataBuilder);
            return executorMap;
        }

        /// <summary>
        /// Delegates to AnimationParser, so it fails if called before PrepareResource. The
        /// hot-reload path also calls it to rebuild executors from patched config.
        /// </summary>
        public Dictionary<string, IFeatureExecutor> CreatExecutes(object json)
        {
            return AnimationParser.CreatExecutes(json);
        }

        public string GetMessages()
        {
            return _dataBuilder.Updated.Report();
        }
        
        public string Report()
        {
            return AnimationManager.Report();
        }

        public string Graph()
        {
            return AnimationManager.Graph();
        }

        public string GraphDescendant()
        {
            // The "*" argument is passed to the manager unchanged.
            return AnimationManager.GraphDescendant("*");
        }
    }
}
