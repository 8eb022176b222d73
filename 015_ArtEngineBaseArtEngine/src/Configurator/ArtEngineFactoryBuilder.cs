/*
 * Collects per-version factory delegates for eight engine services in integer-keyed dictionaries,
 * then builds an ArtEngineFactory whose delegates match the requested ArtEngineVersion. Callers
 * register delegates through the Add methods first. Build then looks up each dictionary by the
 * matching version number and puts the chosen delegate on the factory. A version with no entry
 * does not fail during Build: the factory gets a substitute delegate that throws
 * InvalidOperationException only when that service is requested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using XLog;

namespace ArtEngine.Base.ArtEngine.Configurator
{
    public class ArtEngineFactoryBuilder
    {
        /// <summary>
        /// Each property is resolved on its own, so one ArtEngineVersion can mix service versions.
        /// The result reflects the registrations present at this call, so later Add calls affect
        /// only later Build calls.
        /// </summary>
        public IArtEngineAbstractFactory Build(ArtEngineVersion version)
        {
            return new ArtEngineFactory
            {
                ArtEngineMathFunc= GetPresenterByVersion(_artEngineMathList, version.MathVersion, _ =>
                {
                    // The fallback lambda's parameter exists only to fit the delegate type. Its
                    // throw runs when the factory invokes the delegate, not during Build, and
                    // names the missing version and dictionary.
                    throw new InvalidOperationException("Not found method for version:" + version.MathVersion + " in _artEngineMathList");
                }),
                MessengerManagerFunc= GetPresenterByVersion(_messengerManagerList, version.MessengerVersion, () =>
                {
                    // Messenger and crash-sender delegates take no arguments, hence the
                    // parameterless fallbacks.
                    throw new InvalidOperationException("Not found method for version:" + version.MessengerVersion + " in _messengerManagerList");
                }),
                CrashSenderFunc= GetPresenterByVersion(_crashSenderList, version.CrashSenderVersion, () =>
                {
                    throw new InvalidOperationException("Not found method for version:" + version.CrashSenderVersion + " in _crashSenderList");
                }),
                ResourceManagerFunc= GetPresenterByVersion(_resourceManagerList, version.ResourceVersion, _ =>
                {
                    throw new InvalidOperationException("Not found method for version:" + version.ResourceVersion + " in _resourceManagerList");
                }),
                AnimationManagerFunc = GetPresenterByVersion(_animationManagerList, version.AnimationVersion, _ =>
                {
                    throw new InvalidOperationException("Not found method for version:" + version.AnimationVersion + " in _animationManagerList");
                }),
                ConfAnimationParserFunc = GetPresenterByVersion(_confAnimationParserList, version.ConfAnimationParserVersion, _ =>
                {
                    throw new InvalidOperationException("Not found method for version:" + version.ConfAnimationParserVersion + " in _confAnimationParserList");
                }),
                ExecutorCollectionFunc= GetPresenterByVersion(_executorCollectionList,  version.ExecutorVersion, _ =>
                {
                    throw new InvalidOperationException("Not found method for version:" + version.ExecutorVersion + " in _executorCollectionList");
                }),
                MachineExecutorCollectionFunc = GetPresenterByVersion(_machineExecutorCollectionList,  version.MachineExecutorVersion, _ =>
                {
                    throw new InvalidOperationException("Not found method for version:" + version.MachineExecutorVersion + " in _machineExecutorCollectionList");
                })
                
            };
        }


        /// <summary>
        /// Matching is exact despite the minVersion parameter names. With a delegate added under 2,
        /// version 2 returns it, while version 3 gets defaultFunc because lower keys are never
        /// considered.
        /// </summary>
        private static T GetPresenterByVersion<T>(Dictionary<int, T> list, int version, T defaultFunc)
        {
            // FirstOrDefault scans the pairs in turn. When no key matches, it yields the default
            // KeyValuePair, whose Value is null for these delegate types.
            var item= list.FirstOrDefault(a => a.Key == version);
            // This null check covers both a missing key and a delegate registered as null, so
            // either case falls back.
            if (item.Value == null)
            {
                return defaultFunc;
            }

            return item.Value;
        }

        /// <summary>
        /// There is one dictionary per service, keyed by version number; the Add methods fill them
        /// and Build reads them.
        /// </summary>
        private readonly Dictionary<int, Func<IArtEngineAbstractFactory, IArtEngineMath>> _artEngineMathList= new Dictionary<int, Func<IArtEngineAbstractFactory,IArtEngineMath>>();
        private readonly Dictionary<int, Func<IMessengerManager>> _messengerManagerList= new Dictionary<int, Func<IMessengerManager>>();
        private readonly Dictionary<int, Func<IArtEngineAbstractFactory, IResourceManager>> _resourceManagerList = new Dictionary<int, Func<IArtEngineAbstractFactory, IResourceManager>>();
        private readonly Dictionary<int, Func<IArtEngineCrashSender>> _crashSenderList= new Dictionary<int, Func<IArtEngineCrashSender>>();
        private readonly Dictionary<int, Func<IArtEngineAbstractFactory, IAnimationManager>> _animationManagerList = new Dictionary<int, Func<IArtEngineAbstractFactory, IAnimationManager>>();
        private readonly Dictionary<int, Func<IArtEngineAbstractFactory, IConfAnimationParser>> _confAnimationParserList = new Dictionary<int, Func<IArtEngineAbstractFactory, IConfAnimationParser>>();
        /// <summary>
        /// Both executor dictionaries hold delegates that produce a string-keyed map of executor
        /// constructors, each taking an object and a list of IFeatureExecutor.
        /// </summary>
        private readonly Dictionary<int, Func<IArtEngineAbstractFactory, Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>>>> _executorCollectionList = new Dictionary<int, Func<IArtEngineAbstractFactory, Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>>>>();
        private readonly Dictionary<int, Func<IArtEngineAbstractFactory, Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>>>> _machineExecutorCollectionList = new Dictionary<int, Func<IArtEngineAbstractFactory, Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>>>>();
        private static readonly Logger Log = LogManager.Default.GetLogger("ArtEngineFactoryBuilder");

        /// <summary>
        /// Dictionary.Add throws ArgumentException if minVersion is already registered for this
        /// service, so each version can be bound only once. The same holds for every Add method
        /// here.
        /// </summary>
        public void AddMathFunc(int minVersion,Func<IArtEngineAbstractFactory,IArtEngineMath> func)
        {
            _artEngineMathList.Add(minVersion, func);
        }
        public void AddMessengerManagerFunc(int minVersion,Func<IMessengerManager> func)
        {
            _messengerManagerList.Add(minVersion, func);
        }
        
        public void AddCrashSenderFunc(int minVersion,Func<IArtEngineCrashSender> func)
        {
            _crashSenderList.Add(minVersion,func);

        }

        public void AddResourceManagerFunc(int minVersion,Func<IArtEngineAbstractFactory,IResourceManager>  func)
        {
            _resourceManagerList.Add(minVersion, func);
        }
        
        public void AddAnimationManagerFunc(int minVersion,Func<IArtEngineAbstractFactory,IAnimationManager>  func)
        {
            _animationManagerList.Add(minVersion, func);
        }
        public void AddConfAnimationParserFunc(int minVersion,Func<IArtEngineAbstractFactory,IConfAnimationParser>  func)
        {
            _confAnimationParserList.Add(minVersion, func);
        }
        
        public void AddExecutorCollectionFunc(int minVersion,Func<IArtEngineAbstractFactory,Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>>>  func)
        {
            _executorCollectionList.Add(minVersion,func);
        }
       
        /// <summary>
        /// This is stored apart from the executor collection, so Build resolves it by
        /// MachineExecutorVersion rather than ExecutorVersion.
        /// </summary>
        public void AddMachineExecutorCollectionFunc(int minVersion,Func<IArtEngineAbstractFactory,Dictionary<string, Func<object, List<IFeatureExecutor>, IFeatureExecutor>>>  func)
        {
            _machineExecutorCollectionList.Add(minVersion,func);
        }
    }
}
