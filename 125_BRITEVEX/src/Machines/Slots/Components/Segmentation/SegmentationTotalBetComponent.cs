/*
 * Tracks, for each configured feature id, a segment total bet and whether the current composite
 * total bet is above, below or equal to it, and dispatches SegmentationTotalBetChangedEvent
 * through the slot event dispatcher. Segment values come from the bet range component's minimum
 * total bets when it has ranges. Otherwise they come from the Eligibility event bus channel: the
 * component asks with RequestEligibilityTotalBets and gets the answer on
 * EligibilityTotalBetsUpdated. Each update rebuilds both maps under a lock, and after that every
 * composite total bet change recomputes the states and dispatches only those that changed. When
 * immediate sending is off, events made before OnStart are queued and then sent in OnStart.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Components.Segmentation.Eligibility;
using DynamicConfig;
using EventBus;
using Linq.Extras;
using Core.Controllers.Infra.Events;
using Core.Utils;
using System.Collections.Concurrent;
using BRITEVEX.Eligibility.API.Model;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotEventDispatcher;
using Core;

namespace BRITEVEX.Machines.Slots.Components.Segmentation
{
    internal class SegmentationTotalBetComponent : SlotComponentBase, ITotalBetSegmentation
    {
        #region Fields

        private readonly ICompositeTotalBet _compositeTotalBetComponent;
        private readonly BetManager _betManager;
        private readonly IFeatureProvider _featureProvider;
        private readonly IEventBusService _eventBusService;
        private readonly IDynamicConfig _dynamicConfig;
        private readonly IBetRange _betRangeComponent;

        /// <summary>
        /// Order matters: feature i is paired with FeatureTotalBets[i] and with bet range id i.
        /// </summary>
        private readonly List<string> _featuresIds = new List<string>();

        /// <summary>
        /// Replaced with new dictionaries, not cleared, on every eligibility update, inside
        /// lockObject.
        /// </summary>
        private Dictionary<string, double> _featuresTotalBets;
        private Dictionary<string, SegmentationTotalBetChangedState> _featuresStates;
        /// <summary>
        /// Set in OnStart; when ShouldSendEventImmediately is false, it decides whether events are
        /// queued or dispatched.
        /// </summary>
        private bool _wasCallOnStartMethod;

        private CompositeDisposable _subscriptions;

        /// <summary>
        /// Can be set from InitData, and is forced back to true by the UpdatedSegmentationTotalBet
        /// event.
        /// </summary>
        public bool ShouldSendEventImmediately = true;
        /// <summary>
        /// Holds events until OnStart dispatches them and clears the list.
        /// </summary>
        private List<SegmentationTotalBetChangedEvent> _events = new List<SegmentationTotalBetChangedEvent>();

        private object lockObject = new object();

        #endregion

        #region Constructor

        public SegmentationTotalBetComponent(ICompositeTotalBet compositeTotalBetComponent,
                                             BetManager betManager,
                                             IFeatureProvider featureProvider,
                                             IEventBusService eventBusService,
                                             IDynamicConfig dynamicConfig,
                                             IBetRange betRangeComponent)
        {
            _compositeTotalBetComponent = compositeTotalBetComponent;
            _betManager = betManager;
            _featureProvider = featureProvider;
            _eventBusService = eventBusService;
            _dynamicConfig = dynamicConfig;
            _betRangeComponent = betRangeComponent;

            _featuresTotalBets = new Dictionary<string, double>();
            _featuresStates = new Dictionary<string, SegmentationTotalBetChangedState>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Throws InvalidOperationException on a duplicate id; ids added earlier in the same call
        /// stay added.
        /// </summary>
        public void SetFeaturesIds(params string[] ids)
        {
            foreach (var id in ids)
            {
                if (_featuresIds.Contains(id))
                    throw new InvalidOperationException("_featuresIds already contains " + id + " id");

                _featuresIds.Add(id);
            }

        }

        /// <summary>
        /// Returns EmptySegment for a feature that has no segment.
        /// </summary>
        public SegmentationTotalBetChangedState GetSegmentStateByCurrentBet(string featureName)
        {
            // NaN is the missing-segment marker returned by GetSegmentByFeatureName.
            var segment = GetSegmentByFeatureName(featureName);
            if (double.IsNaN(segment))
                return SegmentationTotalBetChangedState.EmptySegment;
            return GetFeatureStateByTotalBet(segment);
        }

        /// <summary>
        /// NaN marks an unknown feature; callers must test it with double.IsNaN, because NaN never
        /// equals itself.
        /// </summary>
        public double GetSegmentByFeatureName(string featureName)
        {
            double value;
            if (!_featuresTotalBets.TryGetValue(featureName, out value))
                value = double.NaN;

            return value;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Subscribes before UpdateSegmentationInfo runs, so that a reply to the request it may
            // publish can reach the handler.
            _subscriptions = new CompositeDisposable
            {
                _eventBusService.Subscribe<EligibilityModel>(
                    "BRITEVEX.Eligibility",
                    "EligibilityTotalBetsUpdated",
                    UpdateFeatureStatesByEligibility)
            };

            UpdateSegmentationInfo();
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "UpdatedSegmentationTotalBet"))
            {
                // Forcing immediate sending makes this refresh dispatch at once, even before
                // OnStart.
                ShouldSendEventImmediately = true;
                UpdateSegmentationInfo();
            }

            return base.HandleEvent(e);
        }

        protected override void OnStart()
        {
            base.OnStart();

            // The flag is set before the queue is flushed. The handler is attached last, so total
            // bet changes that happen before OnStart are not tracked.
            _wasCallOnStartMethod = true;

            foreach (var e in _events)
            {
                GameEnvironment.SlotEventDispatcher.Dispatch(e);
            }
            _events.Clear();

            _compositeTotalBetComponent.CompositeTotalBetChanged += OnTotalBetChanged;
        }

        protected override void OnStop()
        {
            _compositeTotalBetComponent.CompositeTotalBetChanged -= OnTotalBetChanged;

            base.OnStop();
        }

        protected override void OnDispose()
        {
            _subscriptions.Dispose();

            base.OnDispose();
        }

        private void UpdateSegmentationInfo()
        {
            // With bet ranges, segments are the minimum total bets of range ids 0 to n-1, one per
            // feature id; for example, two features use ranges 0 and 1, and the model is applied
            // directly. Without ranges, a request is published and the values arrive through the
            // subscription.
            if (_betRangeComponent.BetRangeInfos.Count > 0)
            {
                List<double> totalBets = new List<double>();

                for (int i = 0; i < _featuresIds.Count; i++)
                {
                    totalBets.Add(_betRangeComponent.GetMinTotalBetByRangeId(i));
                }
                EligibilityModel eligibilityModel = new EligibilityModel(GameId, totalBets);
                UpdateFeatureStatesByEligibility(eligibilityModel);
            }
            else
            {
                _eventBusService.Publish("BRITEVEX.Eligibility", "RequestEligibilityTotalBets", GameId);
            }
        }

        private void UpdateFeatureStatesByEligibility(EligibilityModel eligibilityModel)
        {
            // Models for another machine are ignored and leave all state unchanged.
            if (eligibilityModel.MachineId != GameId)
                return;

            lock (lockObject)
            {
                _featuresTotalBets = new Dictionary<string, double>();
                _featuresStates = new Dictionary<string, SegmentationTotalBetChangedState>();

                // For an empty model, every feature gets EmptySegment dispatched at once, whatever
                // the queuing flags say. The maps stay empty, so OnTotalBetChanged dispatches
                // nothing.
                if (ReferenceEquals(eligibilityModel, EligibilityModel.Empty) || eligibilityModel.FeatureTotalBets.IsNullOrEmpty())
                {
                    foreach (var id in _featuresIds)
                    {
                        GameEnvironment.SlotEventDispatcher.Dispatch(
                            new SegmentationTotalBetChangedEvent(id, SegmentationTotalBetChangedState.EmptySegment));
                    }
                    return;
                }

                for (int i = 0; i < _featuresIds.Count; i++)
                {
                    var featureId = _featuresIds[i];
                    // FeatureTotalBets needs at least as many entries as _featuresIds.
                    // Dictionary.Add throws if a feature id repeats, which can happen through
                    // InitData.
                    var totalBetSegment = eligibilityModel.FeatureTotalBets[i];
                    var state = GetFeatureStateByTotalBet(totalBetSegment);

                    _featuresTotalBets.Add(featureId, totalBetSegment);
                    _featuresStates.Add(featureId, state);

                    var e = new SegmentationTotalBetChangedEvent(featureId, state);

                    // Events are queued only when immediate sending is off and OnStart has not run
                    // yet; in both other cases they are dispatched now.
                    if (ShouldSendEventImmediately)
                    {
                        GameEnvironment.SlotEventDispatcher.Dispatch(e);
                    }
                    else if (!_wasCallOnStartMethod)
                    {
                        _events.Add(e);
                    }
                    else
                    {
                        GameEnvironment.SlotEventDispatcher.Dispatch(e);
                    }
                }
            }
        }

        /// <summary>
        /// Compares each new state with the stored one, so only changes are dispatched. For
        /// example, with a segment of 5.0 and state BelowSegment, a bet rising to 5.0 gives
        /// EqualSegment and one event.
        /// </summary>
        private void OnTotalBetChanged()
        {
            lock (lockObject)
            {
                foreach (var featureTotalBetSegment in _featuresTotalBets)
                {
                    SegmentationTotalBetChangedState oldState = _featuresStates[featureTotalBetSegment.Key];
                    var state = GetFeatureStateByTotalBet(featureTotalBetSegment.Value);

                    if (state != oldState)
                    {
                        GameEnvironment.SlotEventDispatcher.Dispatch(
                            new SegmentationTotalBetChangedEvent(featureTotalBetSegment.Key, state));

                        _featuresStates[featureTotalBetSegment.Key] = state;
                    }
                }
            }
        }

        /// <summary>
        /// Uses strict double comparisons, so EqualSegment needs an exact match.
        /// </summary>
        private SegmentationTotalBetChangedState GetFeatureStateByTotalBet(double totalBet)
        {
            if (_compositeTotalBetComponent.CurrentTotalBet > totalBet)
                return SegmentationTotalBetChangedState.AboveSegment;
            if (_compositeTotalBetComponent.CurrentTotalBet < totalBet)
                return SegmentationTotalBetChangedState.BelowSegment;

            return SegmentationTotalBetChangedState.EqualSegment;
        }

        #endregion

        /// <summary>
        /// Both keys are optional. FeatureId is appended without the duplicate check of
        /// SetFeaturesIds.
        /// </summary>
        public override void InitData(Dictionary<string, object> data)
        {
            if (data.ContainsKey("FeatureId"))
            {
                var featureId = Convert.ToString(data["FeatureId"]);
                _featuresIds.Add(featureId);
            }

            if (data.ContainsKey("ShouldSendEventImmediately"))
            {
                var shouldSendEventImmediately = Convert.ToBoolean(data["ShouldSendEventImmediately"]);
                ShouldSendEventImmediately = shouldSendEventImmediately;
            }
        }
    }
}
