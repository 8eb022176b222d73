/*
 * Turns functions keyed by version into a factory that produces the feature matrix and the added
 * feature matrix on demand. ArtEngineMachineFactoryBuilder collects one function per version for
 * each matrix. Build picks the pair for a given ArtEngineVersion and hands them to a new
 * ArtEngineMachineFactory. The factory caches each non-null result and returns that cached
 * dictionary on later calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Base.ArtEngine.Loader;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using EventBus;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Components.BonusGame.Contracts;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Infra.Contracts;
using BRITEVEX.Machines.Slots.Components.Infra.Context;
using BRITEVEX.Machines.Slots.Components.PresRuntime;
using BRITEVEX.Machines.Slots.Components.PresRuntime.Contracts;
using BRITEVEX.Machines.Slots.Components.PresRuntime.Context;
using BRITEVEX.Machines.Slots.Components.PresRuntime.Miniboardgame;
using BRITEVEX.Machines.Slots.Components.TheServerLogic.Spins.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.BonusFeature;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Common;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components.Wrappers;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Controllers;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.RunFeature;
using BRITEVEX.Machines.Slots.Games.Common.MgapDouble.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Contracts;
using Type = System.Type;


namespace BRITEVEX.Machines.SlotEngine.Configurator
{
    public class ArtEngineMachineFactory
    {
        /// <summary>
        /// Must be set before CreateFeatureMatrix is called. Build always sets it, to a delegate
        /// that throws when no version matched.
        /// </summary>
        public Func<Dictionary<string, Tuple<int, Type, Type, Type[]>>> FeatureMatrixFunc;
        public Func<Dictionary<string, Tuple<int, Type, Type, Type[]>>> FeatureMatrixAddedFunc;

        private Dictionary<string, Tuple<int, Type, Type, Type[]>> _featureMatrix;
        private Dictionary<string, Tuple<int, Type, Type, Type[]>> _featureMatrixAdded;

        public Dictionary<string, Tuple<int, Type, Type, Type[]>> CreateFeatureMatrix()
        {
            // A null result is not cached, so the function runs again on the next call. The cached
            // dictionary is shared by every caller, so an edit to it is seen by all.
            if (_featureMatrix == null)
                _featureMatrix = FeatureMatrixFunc.Invoke();
            return _featureMatrix;
        }

        public Dictionary<string, Tuple<int, Type, Type, Type[]>> CreateFeatureMatrixAdded()
        {
            if (_featureMatrixAdded == null)
                _featureMatrixAdded = FeatureMatrixAddedFunc.Invoke();
            return _featureMatrixAdded;
        }
    }

    public class ArtEngineMachineFactoryBuilder
    {
        readonly Dictionary<int, Func<Dictionary<string, Tuple<int, Type, Type, Type[]>>>> _featureMatrixList = new Dictionary<int, Func<Dictionary<string, Tuple<int, Type, Type, Type[]>>>>();

        readonly Dictionary<int, Func<Dictionary<string, Tuple<int, Type, Type, Type[]>>>> _featureMatrixAddedList = new Dictionary<int, Func<Dictionary<string, Tuple<int, Type, Type, Type[]>>>>();

        public ArtEngineMachineFactory Build(ArtEngineVersion version)
        { 
            // The fallback delegates throw only when invoked, so a missing version shows up at the
            // first Create call, not here.
            var factory = new ArtEngineMachineFactory()
            {
                FeatureMatrixFunc = GetPresenterByVersion(_featureMatrixList, version.FeatureMatrixVersion, delegate
                {
                    throw new InvalidOperationException($"Not found method for version:{version.FeatureMatrixVersion} in FeatureMatrixVersion");
                }),
                FeatureMatrixAddedFunc = GetPresenterByVersion(_featureMatrixAddedList, version.FeatureMatrixAddedVersion, delegate
                {
                    throw new InvalidOperationException($"Not found method for version:{version.FeatureMatrixAddedVersion} in FeatureMatrixAddedVersion");
                })
            };
            return factory;
        }

        private static T GetPresenterByVersion<T>(Dictionary<int, T> list, int version, T defaultFunc)
        {
            // Matching is by exact key despite the minVersion name: with only version 1
            // registered, version 2 gets the fallback. When nothing matches, FirstOrDefault yields
            // a default pair whose Value is null. A registered null function is treated the same
            // way.
            var methodVersion = list.FirstOrDefault(a => a.Key == version);
            if (methodVersion.Value == null)
                return defaultFunc;
            return methodVersion.Value;
        }

        public void AddFeatureMatrixFunc(int minVersion, Func<Dictionary<string, Tuple<int, Type, Type, Type[]>>> func)
        {
            // Dictionary.Add throws ArgumentException if this version is already registered.
            _featureMatrixList.Add(minVersion, func);
        }
        public void AddFeatureMatrixAddedFunc(int minVersion, Func<Dictionary<string, Tuple<int, Type, Type, Type[]>>> func)
        {
            _featureMatrixAddedList.Add(minVersion, func);
        } 
    }
}
