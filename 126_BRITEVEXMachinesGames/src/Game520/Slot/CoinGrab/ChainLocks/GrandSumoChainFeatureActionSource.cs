/*
 * Drives the three chain locks and their chip counters during coin grab respins. OnInitialize
 * finds the counter text nodes and lock nodes in the scene. The intro set resets the locks, sets
 * already unlocked ones to "default" without animation and writes the counters, while the anim set
 * updates the counters and plays the unlocks. Both sets do this only for a multi coin grab;
 * otherwise the intro hides all locks. Unlock progress lives in the DTO's flag dictionary, which
 * TriggerChainUnlock writes back to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.AnimationActions.StateMachine;
using BRITEVEX.AnimationActions.Text;
using BRITEVEX.Machines.Slots.Games.Common.Actions.Builders;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game520.Slot.CoinGrab.ChainLocks
{
    public class GrandSumoChainFeatureActionSource : FeatureActionSourceBase
    {
        private readonly ISlotComponents520Configuration _configuration;
        /// <summary>
        /// Three locks match the three locked game fields the data builder reads, so indexes 0 to 2
        /// are the valid ones here.
        /// </summary>
        private const int CountersNum = 3;
        /// <summary>
        /// Scene ids are numbered from 2, so array slot i maps to id suffix i + 2, the same offset
        /// the data builder uses for field ids.
        /// </summary>
        private const int CounterOffset = 2;
        private IFeatureInitializeContext _featureInitializeContext;
        private readonly BitmapTextNode[] _chipsCounters = new BitmapTextNode[CountersNum];
        private readonly ControlNode[] _locks = new ControlNode[CountersNum];

        public GrandSumoChainFeatureActionSource(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>> FillAnimationSets()
        {
            return new Dictionary<string, Func<IFeatureBuilderViewInfo, IActionFeatureContext, AbstractIntervalAction>>
            {
                {"Intro Set", IntroFunc},
                {"Anim Set", AnimFunc}
            };
        }

        /// <summary>
        /// The view DTO is cast without a null check, so this set needs a
        /// GrandSumoChainFeatureModelDto. In the multi coin grab branch the "static" reset runs
        /// first, then the non-animated unlock, then the counter text.
        /// </summary>
        private AbstractIntervalAction IntroFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var featureViewDto = (GrandSumoChainFeatureModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            
            if (featureViewDto.IsMultiCoinGrab)
            {
                actionBuilder.Add(ResetLocks());
                actionBuilder.Add(TriggerChainUnlock(featureViewDto.UnlockedChainsIndexes, false));
                actionBuilder.Add(UpdateTextCounter(featureViewDto.ProgressiveValues));
            }
            else
            {
                actionBuilder.Add(HideLocks());
            }
            
            return actionBuilder.Build();
        }
        
        protected override void OnInitialize(IFeatureInitializeContext featureInitializeContext)
        {
            _featureInitializeContext = featureInitializeContext;
            InitializeCounters();
        }

        /// <summary>
        /// Counters are updated before the unlocks. The unlock is animated with "hide" unless
        /// IsFirstRespin is set, in which case it uses "default" as the intro does.
        /// </summary>
        private AbstractIntervalAction AnimFunc(IFeatureBuilderViewInfo featureBuilderViewInfo, IActionFeatureContext actionFeatureContext)
        {
            var featureViewDto = (GrandSumoChainFeatureModelDto) featureBuilderViewInfo.CurrentFeatureViewDto;
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();

            if (featureViewDto.IsMultiCoinGrab)
            {
                actionBuilder.AddActions(
                    UpdateTextCounter(featureViewDto.ProgressiveValues),
                    TriggerChainUnlock(featureViewDto.UnlockedChainsIndexes, !featureViewDto.IsFirstRespin)
                );
            }
            
            return actionBuilder.Build();
        }

        /// <summary>
        /// Builds node ids by formatting the configured patterns with 2, 3 and 4, and keeps the
        /// found nodes for the life of this source.
        /// </summary>
        private void InitializeCounters()
        {
            for (int i = 0; i < CountersNum; i++)
            {
                _chipsCounters[i] = _featureInitializeContext.RootScene.FindById<BitmapTextNode>(string.Format(_configuration.ChipsCounterPattern, i + CounterOffset));
                _locks[i] = _featureInitializeContext.RootScene.FindById<ControlNode>(string.Format(_configuration.LocksPattern, i + CounterOffset));
            }
        }

        /// <summary>
        /// Passes a fresh dictionary that marks all three indexes as not yet played. Each lock
        /// therefore gets a "default" state change followed by a wait for that state.
        /// </summary>
        private AbstractIntervalAction HideLocks()
        {
            var chainIndexes = new Dictionary<int, bool>();
            for (int i = 0; i < CountersNum; i++)
            {
                chainIndexes.Add(i, false);
            }
            
            return TriggerChainUnlock(chainIndexes, false);
        }
        
        /// <summary>
        /// Null or empty input gives an empty action. Each entry flagged false gets a wait for its
        /// state and is then set to true in the caller's dictionary. A later call with the same
        /// dictionary skips that wait, and in animated mode it also skips the "hide" change.
        /// Example: {0: false, 2: true} in animated mode adds a hide and a wait for lock 0 and
        /// nothing for lock 2.
        /// </summary>
        private AbstractIntervalAction TriggerChainUnlock(Dictionary<int, bool> unlockedChainIndexes, bool animated)
        {
            if (unlockedChainIndexes.IsNullOrEmpty())
            {
                return new EmptyIntervalAction();
            }
                
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            // The keys are copied to a list so the loop can write flags back into the dictionary
            // while iterating.
            foreach (var index in unlockedChainIndexes.Keys.ToList())
            {
                unlockedChainIndexes.TryGetValue(index, out var isAlreadyPlayed);
                var state = animated ? "hide" : "default";
                
                // "default" gets an explicit state change every time. "hide" is changed to only
                // once per chain, before the wait for it.
                switch (state)
                {
                    case "default":
                        actionBuilder.Add(new ChangeStateAction(
                            state,
                            () => _locks[index].StateMachine,
                            isRecursive: false));
                        break;
                    case "hide":
                        if (!isAlreadyPlayed)
                        {
                            actionBuilder.Add(new ChangeStateAction(
                                state,
                                () => _locks[index].StateMachine,
                                isRecursive: false));
                        }
                        break;
                }
                
                if (!isAlreadyPlayed)
                {
                    actionBuilder.Add(new WaitStateAction(
                        state,
                        new StateMachineSource(() => _locks[index].StateMachine)));
                    unlockedChainIndexes[index] = true;
                }
            }    

            return actionBuilder.Build();
        }
        
        /// <summary>
        /// Writes each value to the counter at the same index, so the list may hold at most three
        /// entries. The data builder supplies exactly three on every call.
        /// </summary>
        private AbstractIntervalAction UpdateTextCounter(List<int> progressiveValues)
        {
            var actionBuilder = SeriesActionBuilder.CreateActionBuilder();
            for (var i = 0; i < progressiveValues.Count; i++)
            {
                // Copied to a local so the deferred text lambda reads this iteration's node rather
                // than the shared loop index.
                var counter = _chipsCounters[i];
                actionBuilder.Add(new ChangeTextAction(progressiveValues[i].ToStringFast(), () => counter));

            }   

            return actionBuilder.Build();
        }
        
        /// <summary>
        /// Sets every lock to "static" at the same time, in parallel.
        /// </summary>
        private AbstractIntervalAction ResetLocks()
        {
            var actionBuilder = ParallelActionBuilder.CreateActionBuilder();
            for (var i = 0; i < _locks.Length; i++)
            {
                var lockNode = _locks[i];
                actionBuilder.Add(new ChangeStateAction(
                    "static",
                    () => lockNode.StateMachine,
                    isRecursive: false));
            }

            return actionBuilder.Build();
        }
    }
}
