/*
 * Runs a chain of FlowContainer levels linked through Collection, starting every
 * FeatureEngineContainer of a level on the engine's AnimationManager. The next level starts only
 * once each container in the current one has reported completion. A waiting container completes
 * from its animation's callback, and a non-waiting one right after it starts. One whose start
 * throws is logged, sent as a crash log and counted as complete. A null level ends the chain by
 * invoking the caller's action.
 */
using System;
using System.Collections.Generic;
using XLog;
using SF.Common.Logging;
using Linq.Extras;
using ArtEngine.Core;
using ArtEngine.Core.ArtEngine.Container;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;


namespace ArtEngine.Platform.Implementation
{
    public class FeatureEngineCore : IFeatureEngineCore
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(FeatureEngineCore));
        
        private readonly ArtEngineCore _artEngine;
        private readonly FlowContainer _flowContainer;
        /// <summary>
        /// Shared by all levels of a run and cleared on each advance.
        /// </summary>
        private readonly HashSet<FeatureEngineContainer> _completedList;

        public FeatureEngineCore(ArtEngineCore artEngine, FlowContainer flowContainer)
        {
            _artEngine = artEngine;
            _flowContainer = flowContainer;
            _completedList = new HashSet<FeatureEngineContainer>();
        }

        public void Run(IDataMessage message, Action action)
        {
            OnRun(_flowContainer, message, action);
        }

        public void Skip(string triggerKey)
        {
            // Delegated entirely to the animation manager by trigger key; the completion set is
            // not touched.
            _artEngine.AnimationManager.Skip(triggerKey);
            Log.Info(LogCategory.Machine, "FeatureEngine:Skip, _trigger: " + triggerKey);
        }

        private void OnRun(FlowContainer flowContainer, IDataMessage message, Action action)
        {
            if (flowContainer == null)
            {
                action.Invoke();
                return;
            }

            // An empty level still advances: Completed adds null to the set, and a count of 1 is
            // at least 0.
            if (flowContainer.FeatureEngineCollections.IsNullOrEmpty())
            {
                Completed(flowContainer, null, message, action);
                return;
            }

            for (var i = 0; i < flowContainer.FeatureEngineCollections.Count; i++)
            {
                var container = flowContainer.FeatureEngineCollections[i];
                var completeNow = false;
                try
                {
                    var animationManager = _artEngine.AnimationManager;
                    Log.Info(LogCategory.Machine, "FeatureEngine:Ran, FeatureId: " + container.FeatureId +
                                                  ", AnimId: " +
                                                  container.AnimId + ", _trigger: " + container.Trigger);
                    if (container.IsWait)
                    {
                        // The waiting call gets the run's message combined with the container's
                        // own; the non-waiting call below receives only the container's message.
                        animationManager.PlayAnimation(container.FeatureId, container.AnimId, container.Trigger,
                            new CompositeMessage(new List<IDataMessage> {message, container.DataMessage}), () =>
                            {
                                Log.Info(LogCategory.Machine, "FeatureEngine:Idle, FeatureId: " +
                                                              container.FeatureId +
                                                              ", AnimId: " + container.AnimId + ", _trigger: " + container.Trigger);
                                Completed(flowContainer, container, message, action);
                            });
                    }
                    else
                    {
                        animationManager.PlayAnimation(container.FeatureId, container.AnimId, container.Trigger,
                            container.DataMessage);
                        Log.Info(LogCategory.Machine, "FeatureEngine:Idle, FeatureId: " + container.FeatureId +
                                                      ", AnimId: " + container.AnimId + ", _trigger: " + container.Trigger);
                        completeNow = true;
                    }
                }
                catch (Exception exception)
                {
                    Log.Error(LogCategory.Machine, "ArtEngine not found feature - FeatureId: " +
                                                   container.FeatureId + ", AnimId: " + container.AnimId + ", _trigger: " +
                                                   container.Trigger + " Exception:" + exception);

                    _artEngine.Sender.SendCrashLog("ArtEngine not found feature - FeatureId: " + container.FeatureId +
                               ", AnimId: " + container.AnimId + ", _trigger: " +
                               container.Trigger, exception);
                    
                    // Counting a failed start as complete keeps the level from stalling.
                    Completed(flowContainer, container, message, action);
                }

                if (completeNow)
                {
                    Completed(flowContainer, container, message, action);
                }
            }
        }

        public void Completed(FlowContainer flowContainer, FeatureEngineContainer featureEngineContainer,
            IDataMessage message, Action action)
        {
            _completedList.Add(featureEngineContainer);
            // Example: a level of three containers, two non-waiting and one waiting, leaves two
            // entries after the loop; the wait callback adds the third, 3 >= 3, and the next level
            // runs. The same container instance added twice counts once.
            if (_completedList.Count >= (flowContainer.FeatureEngineCollections?.Count ?? 0))
            {
                _completedList.Clear();
                // Each advance recurses into the next level, and a null next level ends in the
                // action.
                OnRun(flowContainer.Collection, message, action);
            }
        }
    }
}
