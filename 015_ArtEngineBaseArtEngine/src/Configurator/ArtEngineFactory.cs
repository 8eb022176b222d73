/*
 * Holds one producer delegate per engine service and hands out each service lazily, building it on
 * first request and returning the cached instance afterwards. Delegates that take the factory can
 * ask it for other services, so those services share instances; for example, every
 * CreateCrashSender call after the first returns the same sender. The delegate fields must be set
 * before the matching Create method is first called.
 */
using ArtEngine.Base.ArtEngine.Implementation;
using ArtEngine.Core.ArtEngine.Contract;
using System.Collections.Generic;
using System;
using Monosyne.Actions.Interval;
using BRITEVEX.Contracts.Session;
using ArtEngine.Core.ArtEngine;

namespace ArtEngine.Base.ArtEngine.Configurator
{
    public class ArtEngineFactory : IArtEngineAbstractFactory
    {
        /// <summary>
        /// These public fields are filled in from outside; if one is still null, invoking it in its
        /// Create method throws NullReferenceException.
        /// </summary>
        public Func<IArtEngineAbstractFactory, IArtEngineMath> ArtEngineMathFunc;
        public Func<IMessengerManager> MessengerManagerFunc;
        public Func<IArtEngineCrashSender> CrashSenderFunc;
        public Func<IArtEngineAbstractFactory, IResourceManager> ResourceManagerFunc;
        public Func<IArtEngineAbstractFactory, IAnimationManager> AnimationManagerFunc;
        public Func<IArtEngineAbstractFactory, IConfAnimationParser> ConfAnimationParserFunc;
        public Func<IArtEngineAbstractFactory, Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>>> ExecutorCollectionFunc;
        public Func<IArtEngineAbstractFactory, Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>>> MachineExecutorCollectionFunc;

        private IArtEngineMath _artEngineMath;
        private IMessengerManager _messengerManager;
        private IResourceManager _resourceManager;
        private IAnimationManager _animationManager;
        private IConfAnimationParser _confAnimationParser;
        private IArtEngineCrashSender _artEngineCrashSender;
        private Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>> _executorCollection;
        private Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>> _machineExecutorCollection;


        public IArtEngineCrashSender CreateCrashSender()
        {
            // The ?? with assignment caches the first result, but a delegate that returns null is
            // called again on the next request, since null never counts as cached.
            return _artEngineCrashSender ?? (_artEngineCrashSender = CrashSenderFunc());
        }

        public IArtEngineMath CreateMath()
        {
            // Passing this lets the delegate call back into the factory, but a math delegate that
            // asked for math itself would recurse, because the cache is filled only after it
            // returns.
            return _artEngineMath ?? (_artEngineMath = ArtEngineMathFunc(this));
        }

        public IMessengerManager CreateMessengerManager()
        {
            return _messengerManager ?? (_messengerManager = MessengerManagerFunc());
        }

        public IResourceManager CreateResourceManager()
        {
            return _resourceManager ?? (_resourceManager = ResourceManagerFunc(this));
        }

        public IAnimationManager CreateAnimationManager()
        {
            return _animationManager ?? (_animationManager = AnimationManagerFunc(this));
        }

        public Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>> CreateBaseExecutorCollection()
        {
            return _executorCollection ?? (_executorCollection = ExecutorCollectionFunc(this));
        }

        public Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>> CreateMachineExecutorCollection()
        {
            return _machineExecutorCollection ?? (_machineExecutorCollection = MachineExecutorCollectionFunc(this));
        }

        public IConfAnimationParser CreateConfAnimationParser()
        {
            return _confAnimationParser ?? (_confAnimationParser = ConfAnimationParserFunc(this));
        }
    }
}
