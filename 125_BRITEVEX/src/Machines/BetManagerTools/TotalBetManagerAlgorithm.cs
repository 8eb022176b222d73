/*
 * Holds the current total bet and an ascending list of allowed total bets, and announces changes
 * to both. The list comes from the start-game response in OnInitialize and later from server
 * feature updates, while bet values arrive from bet data updates and from the step, max and set
 * calls. A value is aligned to a list index, or marked with IndexFail when it sits off the list.
 * Changes raise TotalBetChanged and publish the bet and max bet on the event bus, and Dispose
 * drops the subscriptions and empties the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Model;
using SF.Common.Utils;
using XLog;

namespace BRITEVEX.Machines.BetManagerTools
{
    public class TotalBetManagerAlgorithm : IBetManagerAlgorithm
    {        
        private static readonly Logger Log = LogManager.Default.GetLogger("TotalBetManagerAlgorithm");
        public BetsFeaturesMode BetsFeaturesMode { get; private set; } = BetsFeaturesMode.Available;
        /// <summary>
        /// Marks a current bet that sits at no entry of _totalBets; SetTotalBet reapplies a bet in
        /// this state even when its value has not changed.
        /// </summary>
        private const int IndexFail = -1;

        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _eventBusSubscribes = new List<IDisposable>();

        private readonly IEventTriggerSource<IReadOnlyCollection<NreGameFeature>> _hmbEventTriggerSource;
        
        private List<double> _totalBets;
        private int _totalBetIndex = -1;
        private readonly IResponseTrackerEvent _responseTrackerEvent;
        private double _currentTotalBet;
        public double TotalBet => _currentTotalBet;
        /// <summary>
        /// These bounds depend on _totalBets being sorted ascending, and they read 0 while the list
        /// is empty.
        /// </summary>
        public double MinTotalBet => _totalBets.Count > 0 ? _totalBets[0] : 0d;
        public double MaxTotalBet => _totalBets.Count > 0 ? _totalBets[_totalBets.Count - 1] : 0d;
        public List<double> TotalBets => _totalBets;
        public event Action TotalBetChanged = () => { };
        public event Action FeaturesUpdated;
        public Features SupportedFeatures { get; set; }
        public event Action<int, bool> LinesChanged = (a, b) => { };
        private int _linesCount;
        /// <summary>
        /// Lines never vary here: CurrentLines is the lines count taken from the start response.
        /// </summary>
        public int CurrentLines => MaxLines;
        public int MaxLines => _linesCount;

        public TotalBetManagerAlgorithm(IEventBusService eventBusService, IResponseTrackerEvent responseTrackerEvent, IEventTriggerSource<IReadOnlyCollection<NreGameFeature>> hmbEventTriggerSource)
        {
            _eventBusService = eventBusService;
            _responseTrackerEvent = responseTrackerEvent;
            _hmbEventTriggerSource = hmbEventTriggerSource;
            // These handlers are attached in the constructor and detached in Dispose, so updates
            // can arrive before Initialize has filled the list.
            _responseTrackerEvent.GameBetDataUpdate += OnBetDataUpdate;
            _responseTrackerEvent.GameFeaturesUpdate += OnGameFeaturesUpdate;
            _totalBets = new List<double>();
        }
        private void OnBetDataUpdate(BetInfoDto source)
        {
            // A zero or negative bet from the server is replaced with 50.
            var newTotalBet = source.TotalBet > 0 ? source.TotalBet : 50.0;
            
            //init
            if (!_totalBets.Any())
            {
                // With no list yet, the value is truncated and left unaligned; OnInitialize later
                // passes it to SetTotalBet against the real list.
                _currentTotalBet = (long)newTotalBet;
                _totalBetIndex = IndexFail;
                TotalBetChanged();
            }
            //update
            else if (!TotalBet.Equals(newTotalBet))
            {
                // Truncated to long before alignment, so 12.5 is looked up as 12;
                // CorrectTotalBetIndex may already raise and publish the change before the event
                // below.
                UpdateTotalBetData((long) newTotalBet);
                TotalBetChanged();
            }
        }

        private void OnGameFeaturesUpdate(NreTotalBets source)
        {            
            // A null or empty list keeps the old entries and only re-announces the current state.
            if (source.availableTotalBets.IsNullOrEmpty())
            {
                OnTotalBetChanged();
                Log.Warn("OnGameFeaturesUpdateV2 Received EMPTY availableTotalBets response from server");
                return;
            }
            // Sorted ascending so the bounds and stepping work; unlike OnInitialize, duplicates
            // are kept.
            var totalBetsArr = source.availableTotalBets.Select(tb => (double)tb).OrderBy(x => x).ToArray();
            UpdateFeatures(totalBetsArr);
        }

        public void Initialize(StartGameResponseEx response, int gameId)
        {
            OnInitialize(response);
            SubscribeOnBetRequest();
            SubscribeOnMaxBetRequest();
        }

        public void OnInitialize(StartGameResponseEx response)
        {
            // Takes the first smart total bets config of the AVAILABLE_TOTAL_BETS trigger; First
            // throws if there is none.
            var availableTotalBetsConfig = response.ConfigTriggers.ByTriggerType("AVAILABLE_TOTAL_BETS").GetSmartTotalBets().First();
            // Distinct after OrderBy keeps the ascending order while dropping duplicate values.
            _totalBets = availableTotalBetsConfig.availableTotalBets.Select(x => (double)x).OrderBy(x => x).Distinct().ToList();
            if (_totalBets.IsNullOrEmpty())
            {
                var msg = $"TotalBetsConfig {availableTotalBetsConfig} has no availableTotalBets list!";
                Log.Error(msg);
                throw new ArgumentNullException(msg);
            }

            // Applies any bet received before initialization, or 0 if none arrived; since
            // _totalBetIndex is then IndexFail, SetTotalBet does not skip it, and a value not in
            // the list stays unaligned.
            SetTotalBet(_currentTotalBet);
            
            var responseV1 = response.AsNre();
            _linesCount = responseV1.linesCount;

            // When higherMaxBet is set, the BET feature request asks for the BALANCE_FILTERED
            // group.
            var hmbGroup = availableTotalBetsConfig.higherMaxBet ? "BALANCE_FILTERED" : string.Empty;

            _hmbEventTriggerSource.Execute(new []{ new NreGameFeature { type = "BET", groups = new [] {hmbGroup} } }); 
        }

        private void UpdateTotalBetData(double dataTotalBet)
        {
            // In None mode the server value is taken as is, unaligned and without events.
            if (BetsFeaturesMode == BetsFeaturesMode.None)
            {
                _currentTotalBet = dataTotalBet;
                _totalBetIndex = IndexFail;
                return;
            }
            // In other modes the bet snaps to the nearest allowed entry.
            CorrectTotalBetIndex(dataTotalBet);
        }

        private void CorrectTotalBetIndex(double totalBet)
        {
            var fullBetIndex = _totalBetIndex;
            _totalBetIndex = GetNearestBetIndex(totalBet);
            
            // Only a change of index or value updates the bet and fires events, so a bet already
            // on the nearest entry stays silent.
            if (fullBetIndex != _totalBetIndex || !_currentTotalBet.Equals(_totalBets[_totalBetIndex]))
            {
                _currentTotalBet = _totalBets[_totalBetIndex];
                OnTotalBetChanged();
            }
        }

        private void UpdateFeatures(double[] totalBets)
        {
            _totalBets = totalBets.ToList();
            UpdateTotalBetData(_currentTotalBet);
            OnTotalBetChanged();
        }
        
        private int GetNearestBetIndex(double lookFor)
        {
            // Keeps the index with the smallest distance to lookFor, and b replaces a only when
            // strictly closer, so ties go to the lower entry: entries 10, 20, 50 and 35 give
            // distances 25, 15, 15 and pick 20. Aggregate without a seed throws on an empty list,
            // so the list must hold entries.
            return Enumerable.Range(0, _totalBets.Count)
                .Aggregate((a, b) =>
                    Math.Abs(_totalBets[a] - lookFor) > Math.Abs(_totalBets[b] - lookFor) ? b : a);
        }
        
        public void SetMaxTotalBet(bool silent = false)
        {
            // The last entry is the largest because the list is sorted ascending.
            _totalBetIndex = _totalBets.Count > 0 ? _totalBets.Count - 1 : IndexFail;
            if (_totalBetIndex == IndexFail)
            {
                return;
            }
            if (SupportFeature(Features.Lines))
            {
                // Lines are only announced when the Lines flag is supported, passing the caller's
                // silent flag through.
                LinesChanged(CurrentLines, silent);
            }
            SetTotalBet(_totalBets[_totalBetIndex]);
                                               
            // Raised and published even when SetTotalBet returned early because the bet was
            // already at max, so listeners always hear of the max bet.
            TotalBetChanged();
            PublishTotalBetChanges();
        }

        public bool SupportFeature(Features feature)
        {
            // True only when every bit of feature is set in SupportedFeatures.
            return (SupportedFeatures & feature) == feature;
        }
        /// <summary>
        /// Moves only the index to the last entry; the bet value and events are left as they were.
        /// </summary>
        public void UpdateTotalBetToMax() =>
            _totalBetIndex = _totalBets.Count > 0 ? _totalBets.Count - 1 : IndexFail;
        
        public void IncreaseTotalBet()
        {
            var prevIndex = _totalBetIndex;
            // Stepping past the top wraps to the first entry, and from IndexFail (-1) the step
            // lands on index 0.
            _totalBetIndex++;
            if (_totalBetIndex >= _totalBets.Count)
            {
                _totalBetIndex = 0;
            }

            // With a single entry at index 0, the step wraps back to 0, so nothing changes and no
            // event fires.
            if (prevIndex != _totalBetIndex)
            {
                _currentTotalBet = _totalBets[_totalBetIndex];
                OnTotalBetChanged();
            }
        }

        public void DecreaseTotalBet()
        {
            var prevIndex = _totalBetIndex;
            _totalBetIndex--;
            // Going below zero wraps to the last entry, which also covers stepping down from
            // IndexFail.
            if (_totalBetIndex < 0)
            {
                _totalBetIndex = _totalBets.Count - 1;
            }

            if (prevIndex != _totalBetIndex)
            {
                _currentTotalBet = _totalBets[_totalBetIndex];
                OnTotalBetChanged();
            }
        }

        public void SetTotalBet(double totalBet)
        {
            // A value within 0.01 of the current bet is ignored only while the index is aligned,
            // so an unaligned bet is always reapplied and announced.
            if (_currentTotalBet.IsEqual(totalBet, 0.01) && _totalBetIndex != IndexFail)
            {
                return;
            }
                     
            _currentTotalBet = totalBet;
            TryToCorrectTotalBetIndex();
            OnTotalBetChanged();
        }

        private void TryToCorrectTotalBetIndex()
        {
            // IndexOf uses exact double equality, so a value that passed the 0.01 tolerance but
            // differs slightly stays at IndexFail.
            var index = _totalBets.IndexOf(_currentTotalBet);
            if (index != IndexFail)
            {
                _totalBetIndex = index;
                return;
            }
            _totalBetIndex = IndexFail;
        }

        public bool IsCurrentFeaturesAvailable()
        {
            // In None mode any bet counts as available; otherwise the bet must be an exact list
            // entry.
            if (BetsFeaturesMode == BetsFeaturesMode.None)
            {
                return true;
            }
            return _totalBets.Contains(_currentTotalBet);
        }

        public void SetBetsFeaturesMode(BetsFeaturesMode mode)
        {
            BetsFeaturesMode = mode;
        }

        public void ActualizeFeatures()
        {
            // Re-aligns the current bet against the list under the current mode.
            UpdateTotalBetData(_currentTotalBet);
        }

        #region MessageBus
        public void PublishTotalBetChanges()
        {
            // The bet goes out twice, as a plain value and inside a SlotSpinDto on the TotalBet
            // channel, followed by the max bet.
            _eventBusService.Publish("BRITEVEX.Machines:MachinesActivity", "TotalBetChanged", TotalBet);
            _eventBusService.Publish("TotalBet", "GetTotalBet", new BRITEVEX.Shared.Machines.Dto.SlotSpinDto
            {
                TotalBet = TotalBet
            });
            PublishMaxTotalBetChanges();
        }
        
        private void PublishMaxTotalBetChanges()
        {
            _eventBusService.Publish("BRITEVEX.Machines:MachinesActivity", "MaxTotalBetChanged", MaxTotalBet);
            // Both max bet events carry the same MaxTotalBet value.
            _eventBusService.Publish("BRITEVEX.Machines:MachinesActivity", "AvailableMaxTotalBetChanged", MaxTotalBet);
        }

        private void OnTotalBetChanged()
        {
            TotalBetChanged();
            PublishTotalBetChanges();
        }
        public void NotifyTotalBetChanged() => TotalBetChanged();
        
        public void SubscribeOnBetRequest()
        {
            // A TotalBetRequest on the bus re-sends the current state, and it is also published
            // immediately for listeners already present.
            _eventBusSubscribes.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "TotalBetRequest", PublishTotalBetChanges));
            PublishTotalBetChanges();
        }

        public void SubscribeOnMaxBetRequest()
        {
            _eventBusSubscribes.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "MaxTotalBetRequest", PublishMaxTotalBetChanges));
        }
     
        public void Dispose()
        {
            // Emptying the list makes MinTotalBet and MaxTotalBet read 0 afterwards.
            _totalBets = new List<double>();
            _eventBusSubscribes.DisposeAll();
            // Cleared after disposal so the list no longer holds the disposed subscriptions.
            _eventBusSubscribes.Clear();
            _responseTrackerEvent.GameBetDataUpdate -= OnBetDataUpdate;
            _responseTrackerEvent.GameFeaturesUpdate -= OnGameFeaturesUpdate;
        }
        #endregion
    }
}
