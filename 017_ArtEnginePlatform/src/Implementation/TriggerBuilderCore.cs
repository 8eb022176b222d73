/*
 * Turns raw feature-engine data into per-trigger registers and builds FeatureEngineCore runners
 * from them. InitFeatureEngineData must run first: it saves the "const" entries into the builder,
 * then makes each "triggers" entry a FeatureEngineContainer. Each container is filed under its
 * trigger and level and is also kept in a flat list. BuildAnimation builds the flow registered for
 * a trigger, while BuildAnimationByFeature wraps one container, found by feature id, in a fresh
 * register.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XLog;
using ArtEngine.Core;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Container;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;

namespace ArtEngine.Platform.Implementation
{
    public class TriggerBuilderCore
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(TriggerBuilderCore));

        private readonly ArtEngineCore _artEngine;
        private readonly IDataBuilder _builder;
        /// <summary>
        /// Both collections are null until InitFeatureEngineData runs, so the build and lookup
        /// methods throw NullReferenceException before it.
        /// </summary>
        private List<FeatureEngineContainer> _features;

        private Dictionary<string, ArtEngineRegisterBase> _triggerCollection;

        public TriggerBuilderCore(ArtEngineCore artEngine, IDataBuilder builder)
        {
            _artEngine = artEngine;
            _builder = builder;
        }

        public IFeatureEngineCore BuildAnimation(string triggerId)
        {
            Log.Info("ArtEngine triggerId: " + triggerId);
            try
            {
                var flowRegister = _triggerCollection[triggerId].Build();
                return new FeatureEngineCore(_artEngine, flowRegister);
            }
            catch (KeyNotFoundException e)
            {
                // Only a missing trigger is rewrapped; exceptions from Build propagate unchanged.
                throw new ArtEngineException("'" + triggerId + "' key not found", e);
            }
        }

        public IFeatureEngineCore BuildAnimationByFeature(string featureId)
        {
            Log.Info("ArtEngine featureId: " + featureId);
            try
            {
                // When feature ids repeat, the first match in triggers order wins; no match
                // throws, and every exception here is reported as key not found.
                var feature = _features.First(a => a.FeatureId == featureId);
                var flowRegister = new ArtEngineRegisterBase();
                flowRegister.ForceAnim.Add(feature);

                var flow = flowRegister.Build();
                return new FeatureEngineCore(_artEngine, flow);
            }
            catch (Exception e)
            {
                throw new ArtEngineException("'" + featureId + "' key not found", e);
            }
        }

        public bool HasAnimation(string triggerId)
        {
            return _triggerCollection.ContainsKey(triggerId);
        }

        public void InitFeatureEngineData(Dictionary<string, object> data)
        {
            // Each call replaces the previous triggers and features instead of merging with them.
            _triggerCollection = new Dictionary<string, ArtEngineRegisterBase>();
            _features = new List<FeatureEngineContainer>();
            Constant(data, _builder);
            // Requires a "triggers" key; a value that is not a List<Dictionary<string, object>>
            // becomes null through as, and the loop then throws.
            var triggers = data["triggers"] as List<Dictionary<string, object>>;
            foreach (var rawContainer in triggers)
            {
                var context = rawContainer.ContainsKey("context") ? rawContainer["context"] : null;
                var result = ArtEngine.Core.ArtEngine.SlotEngineExt.GetJObject(context);
                // Each entry needs animId, featureId, isWait, trigger and level; context is
                // optional and is passed as null when absent.
                var container = new FeatureEngineContainer(rawContainer["animId"].Str(), rawContainer["featureId"].Str(),
                    new CompositeMessage(new List<IDataMessage>() {result.ParseContext(), _builder?.Updated}),
                    rawContainer["isWait"].Bool(), rawContainer["trigger"].Str());

                if (!_triggerCollection.ContainsKey(rawContainer["trigger"].Str()))
                {
                    _triggerCollection.Add(rawContainer["trigger"].Str(), new ArtEngineRegisterBase());
                }

                // A trigger's level list is created on first use, so containers sharing trigger
                // and level end up in one list in input order.
                if (_triggerCollection[rawContainer["trigger"].Str()].AnimLevelCollections[rawContainer["level"].Int()] ==
                    null)
                {
                    _triggerCollection[rawContainer["trigger"].Str()]
                        .AnimLevelCollections[rawContainer["level"].Int()] = new List<FeatureEngineContainer>();
                }

                _triggerCollection[rawContainer["trigger"].Str()].AnimLevelCollections[rawContainer["level"].Int()]
                    .Add(container);
                _features.Add(container);
            }
        }

        private static void Constant(Dictionary<string, object> data, IDataBuilder mainBuilder)
        {
            if (data.ContainsKey("const"))
            {
                var constData = data["const"] as Dictionary<string, object>;
                foreach (var variable in constData)
                {
                    // Constants reach the builder before any trigger is parsed; a "const" section
                    // needs a non-null builder.
                    mainBuilder.Save(variable.Key, variable.Value);
                }
            }
        }
    }
}
