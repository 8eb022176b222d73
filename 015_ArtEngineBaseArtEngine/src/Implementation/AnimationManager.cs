/*
 * Runs named animation executors and tracks each run until it ends. Init supplies the executor
 * map, the ids of animations whose runs must not overlap, and the version; it has to be called
 * before PlayAnimation, Graph, SetFeatureExecutor or Dispose, which read what it sets.
 * PlayAnimation wraps each run in a context keyed by a unique run id in MonitorAnimation. A run of
 * a serial id that is already monitored waits in PostponeAnimation and starts when a run of that
 * id ends. Skip, IsActive and the report methods all read MonitorAnimation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using Debug = Monosyne.Dev.Log;

namespace ArtEngine.Base.ArtEngine.Implementation {
    public class AnimationManager : IAnimationManager, IDisposable {
        private readonly IArtEngineCrashSender _sender;

        private Dictionary<string, IFeatureExecutor> _animCollection;
        private ArtEngineVersion _artEngineVersion;
        /// <summary>
        /// Animation ids whose runs must not overlap; PlayAnimation queues a second run of such an
        /// id instead of starting it.
        /// </summary>
        private string[] _seriesExecutesList;

        /// <summary>
        /// Live runs keyed by run id (animId plus a GUID), added when a run starts and removed by
        /// that run's Ended callback.
        /// </summary>
        public Dictionary<string, AnimationContext> MonitorAnimation = new Dictionary<string, AnimationContext>();
        /// <summary>
        /// Queued runs of serial ids in arrival order; a list rather than a dictionary because
        /// several runs can wait on the same animId.
        /// </summary>
        public List<KeyValuePair<string, AnimationContext>> PostponeAnimation = new List<KeyValuePair<string, AnimationContext>>();

        public AnimationManager(IArtEngineCrashSender sender) {
            _sender = sender;
        }

        public void PlayAnimation(string featureId, string animId, string trigger, IDataMessage msg, Action action = null, AnimationContext animationContext = null) {
            var animation = GetAnimation(animId);
            // The GUID makes the key unique per call, so one animId can be played many times
            // without a duplicate key in MonitorAnimation.
            var transId = $"{animId}__-__{Guid.NewGuid()}";
            var list = new List<IFeatureExecutor> { animation };
            var context = new AnimationContext(featureId, animId, trigger, transId, new CancellationContextDto(), msg, list, _artEngineVersion);
            // A child run is linked both ways, Parent upward and the parent's AnimationContextList
            // downward, so the parent holds its children.
            if (animationContext != null) {
                context.Parent = animationContext;
                animationContext.AnimationContextList.Add(context);
            }

            // Fires when the run ends: it first lets the next queued run of the same animId start,
            // then drops this run from tracking and calls the caller's action; an attached
            // debugger stops if executors or child contexts are still left on the context.
            context.Ended = (animContext, exec) => {
                TryStartPostponeAnimationByAnimId(animId);

                animContext.Executing.Remove(exec);
                MonitorAnimation.Remove(transId);
                action?.Invoke();

                if (animContext.Executing.Count > 0 && Debugger.IsAttached) Debugger.Break();
                if (animContext.AnimationContextList.Count > 0 && Debugger.IsAttached) Debugger.Break();
            };

            // Example: with "bigWin" in the serial list and one bigWin run monitored, a second
            // call is queued here and starts when the first one's Ended fires; an id not in the
            // list runs at once.
            if (_seriesExecutesList.Contains(animId) && HasAnimation(animId)) {
                PostponeAnimation.Add(new KeyValuePair<string, AnimationContext>(animId, context));
                return;
            }

            MonitorAnimation.Add(transId, context);
            animation.Exec(context);
        }

        /// <summary>
        /// Builds one line per monitored run, in dictionary order, and returns an empty string when
        /// nothing runs.
        /// </summary>
        public string ReportMessages() {
            var info = string.Empty;

            foreach (var animation in MonitorAnimation) {
                info += $"{animation.Value.ReportMessage()}\n";
            }

            return info;
        }

        public string Report() {
            var info = string.Empty;

            foreach (var animation in MonitorAnimation) {
                info += $"{animation.Value.Report(string.Empty)}\n";
            }

            return info;
        }

        public string Graph() {
            var info = string.Empty;

            foreach (var animation in _animCollection) {
                info += animation.Value.Graph();
                info += "\n";
            }

            return info;
        }

        public string GraphDescendant(string deep) {
            var info = string.Empty;

            foreach (var animation in _animCollection) {
                info += "\n@startwbs\n";
                info += animation.Value.GraphDescendant("*");
                info += "\n@endwbs\n";
            }

            return info;
        }

        private void TryStartPostponeAnimationByAnimId(string animId) {
            // Only the first queued entry for animId is taken, so queued runs start one per ended
            // run, oldest first; the break also stops the loop after Remove has shifted the list.
            for (var i = 0; i < PostponeAnimation.Count; i++) {
                var postponeAnimation = PostponeAnimation[i];
                if (!postponeAnimation.Key.Equals(animId)) continue;
                PostponeAnimation.Remove(postponeAnimation);
                // The queued run is started through the first executor in its context's Executing
                // list rather than through GetAnimation; with no executor the entry is dropped
                // with a warning.
                if (postponeAnimation.Value.Executing != null && postponeAnimation.Value.Executing.Count > 0) {
                    MonitorAnimation.Add(postponeAnimation.Value.RanAnimationHash, postponeAnimation.Value);
                    postponeAnimation.Value.Executing[0].Exec(postponeAnimation.Value);
                } else Debug.Warning($"AnimationManager doesn't have executing in {animId}");

                break;
            }
        }

        public void Init(Dictionary<string, IFeatureExecutor> animCollection, string[] seriesExecutesList, ArtEngineVersion version) {
            _animCollection = animCollection;
            _seriesExecutesList = seriesExecutesList;
            _artEngineVersion = version;
        }

        private bool HasAnimation(string animId) {
            foreach (var anim in MonitorAnimation) {
                if (anim.Value.AnimId.Equals(animId)) return true;
            }

            return false;
        }

        /// <summary>
        /// Adds or replaces the executor for key in the map given to Init.
        /// </summary>
        public void SetFeatureExecutor(string key, IFeatureExecutor featureExecutor) {
            _animCollection[key] = featureExecutor;
        }

        public void Skip(string trigger) {
            var restore = new List<AnimationContext>();

            foreach (var animationContext in MonitorAnimation.Values) {
                if (!animationContext.Trigger.Equals(trigger)) continue;
                restore.Add(animationContext);
            }

            // Runs are visited in reverse order of collection, and each one is skipped from the
            // contexts returned by DeepestAnimationContext.
            for (var i = restore.Count - 1; i >= 0; i--) {
                var animationContextExtList = restore[i].DeepestAnimationContext();
                foreach (var extAnimationContext in animationContextExtList) {
                    SkipFeatureExecute(extAnimationContext);
                }
            }
        }

        private static void SkipFeatureExecute(AnimationContext context) {
            // The context is marked skipped before any executor is told to skip. Executors are
            // copied in reverse order, and each is checked again before Skip because skipping one
            // can take others out of Executing.
            context.IsSkip = true;
            var restore = new List<IFeatureExecutor>();

            for (var i = context.Executing.Count - 1; i >= 0; i--) {
                restore.Add(context.Executing[i]);
            }

            foreach (var anim in restore) {
                if (!context.Executing.Contains(anim)) continue;

                anim.Skip(context);
            }
        }

        /// <summary>
        /// The key is a run id from MonitorAnimation, not an animId: an unknown or ended run gives
        /// false, and a run counts as active while its Executing list is non-empty.
        /// </summary>
        public bool IsActive(string key) {
            if (!MonitorAnimation.ContainsKey(key)) return false;

            return MonitorAnimation[key].Executing.Count != 0;
        }

        /// <summary>
        /// A missing key is reported through the crash sender and then thrown as an
        /// ArtEngineException carrying the original exception text.
        /// </summary>
        private IFeatureExecutor GetAnimation(string key) {
            try {
                return _animCollection[key];
            } catch (KeyNotFoundException e) {
                var trash = new ArtEngineException("AnimationManager no found animation: " + key + " \n " + e);
                _sender.SendCrashLog("AnimationManager", trash);

                throw trash;
            }
        }

        /// <summary>
        /// Disposes every registered executor and empties the map; contexts in MonitorAnimation and
        /// PostponeAnimation are left untouched.
        /// </summary>
        public void Dispose() {
            foreach (var animation in _animCollection) {
                animation.Value.Dispose();
            }

            _animCollection.Clear();
        }
    }
}
