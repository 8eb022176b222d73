/*
 * Keeps the communal jackpot data for the active adventures instance and computes the ticking
 * values shown for its three prize pools. SetJackpotInfoModel receives fresh data, carries the old
 * pool amounts and last displayed values forward, and flags pools whose version changed because
 * another user won. ActivateJackpotInstance switches the active instance within the stored data.
 * GetCurrentJackpotValue is polled per pool: it picks an update type from the old goal, the new
 * goal, the last displayed value and the time since the last data, then interpolates accordingly.
 * When data grows older than 150 seconds during polling, it raises PrizePoolDataExpired once and
 * waits for the next SetJackpotInfoModel.
 */
using System;
using System.Linq;
using Monosyne;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.AdventuresJackpot.Model;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.Contracts.Session;
using Linq.Extras;

namespace BRITEVEX.AdventuresJackpot.PrizePools
{
    public class PrizePoolRepository : IPrizePoolRepository
    {
        public event Action PrizePoolDataExpired = delegate { };

        private const int PrizePoolsCount = 3;
        /// <summary>
        /// Length of the linear catch-up after new data, in milliseconds; the approximation curve
        /// takes over where it ends.
        /// </summary>
        private const double GradualIncreasePeroidMilliseconds = 54000d;
        /// <summary>
        /// Data older than this, measured from the last SetJackpotInfoModel, triggers a single
        /// PrizePoolDataExpired request.
        /// </summary>
        private const double ForcedDataUpdatePeriodMilliseconds = 150000d;
        private const double BaseInitialGoalCoefficient = 0.9f;
        private const double InitialGoalCoefficientThreshold = 0.9f;
        private const double UpdateDifferenceMargin = 1d;

        private readonly IDateTimeService _dateTimeService;
        private readonly IRandomProvider _randomProvider;
        private readonly IGameSession _gameSession;

        /// <summary>
        /// Last value returned per pool; it is copied into _valuesOnLastUpdate when new data
        /// arrives, so ticking resumes from what was on screen.
        /// </summary>
        private readonly double[] _currentValues = new double[3];
        private readonly double[] _valuesOnLastUpdate = new double[3];
        /// <summary>
        /// Set per pool when another user won; GetJackpotWinner consumes each flag once.
        /// </summary>
        private readonly bool[] _jackpotWinners = new bool[3];
        
        private DateTime _lastTimePoolsUpdated;
        private bool _isTickingStarted;
        private bool _arePoolsUpdating;
        
        private CommunalJackpotModel _currentJackpotModel = CommunalJackpotModel.Empty;
        private CommunalJackpotInfoModel _jackpotModel = CommunalJackpotInfoModel.Empty;
        /// <summary>
        /// Stays true until ticking has started before a data refresh; while it is true, the
        /// same-value and gradual cases are skipped.
        /// </summary>
        private bool _isFirstInitialization = true;
        private bool _isRestoringNeeded = false;
        private string _activeInstanceId = string.Empty;

        public PrizePoolRepository(IDateTimeService dateTimeService, IRandomProvider randomProvider, IGameSession gameSession)
        {
            _dateTimeService = dateTimeService;
            _randomProvider = randomProvider;
            _gameSession = gameSession;
        }

        public CommunalJackpotModel JackpotModel => _currentJackpotModel;

        public bool IsRestoringNeeded => _isRestoringNeeded;
        
        public void SetJackpotInfoModel(CommunalJackpotInfoModel model)
        {
            _jackpotModel = model;
            var newCurrentJackpotModel = model.Jackpots.FirstOrDefault(j => j.JackpotInstanceId == _activeInstanceId, CommunalJackpotModel.Empty);

            // The carry-over runs only when a model was already active, so the very first data
            // skips it.
            if (_currentJackpotModel != CommunalJackpotModel.Empty)
            {
                for (int i = 0; i < PrizePoolsCount; i++)
                {
                    var newPrizePool = newCurrentJackpotModel.PrizePools[i];
                    var oldPoolPrize = _currentJackpotModel.PrizePools[i];

                    newPrizePool.SetOldAmount(oldPoolPrize.Amount);
                    _valuesOnLastUpdate[i] = _currentValues[i];

                    // A version change means the pool was won; the current user's own win is not
                    // flagged.
                    if (newPrizePool.Version != oldPoolPrize.Version && _gameSession.UserId != newPrizePool.LastWinnerUserId)
                    {
                        _jackpotWinners[i] = true;
                    }
                }
                // If data arrives before any value has been polled, the next poll still treats it
                // as a first initialization.
                _isFirstInitialization = !_isTickingStarted;
            }

            _lastTimePoolsUpdated = _dateTimeService.UtcNow();
            _currentJackpotModel = newCurrentJackpotModel;
            HandleRestoring();
            // Lets UpdatePoolsIfNeeded raise the expiry event again once these data age.
            _arePoolsUpdating = false;
        }

        public void ResetRestoring()
        {
            _isRestoringNeeded = false;
        }

        public void SetRestoringNeeded()
        {
            _isRestoringNeeded = true;
        }

        public void ActivateJackpotInstance(string instanceId)
        {
            var emptyModel = CommunalJackpotModel.Empty;
            
            // An empty id or the already active id leaves the current model unchanged.
            if (instanceId == string.Empty || instanceId == _activeInstanceId)
            {
                return;
            }
            
            _activeInstanceId = instanceId;
            _currentJackpotModel = _jackpotModel.Jackpots.FirstOrDefault(j => j.JackpotInstanceId == _activeInstanceId, emptyModel);
            HandleRestoring();
        }

        public AdventuresJackpotWinnerModel GetJackpotWinner(int index)
        {
            if (_jackpotWinners[index])
            {
                var winnerNamesLength = AdventuresJackpotFakeWinnerNames.NamesLength;
                var randomNumber = _randomProvider.GetInt(0, winnerNamesLength);
                var randomWinnerName = AdventuresJackpotFakeWinnerNames.GetRandomWinnerName(randomNumber);

                // Uses the last winner name from the data when present, otherwise a random entry
                // from AdventuresJackpotFakeWinnerNames.
                var name = string.IsNullOrEmpty(_currentJackpotModel.PrizePools[index].LastWinnerName) 
                    ? randomWinnerName 
                    : _currentJackpotModel.PrizePools[index].LastWinnerName;

                _jackpotWinners[index] = false;
                return new AdventuresJackpotWinnerModel(name);
            }

            return AdventuresJackpotWinnerModel.Empty;
        }

        public void UpdateSinglePoolValue(CommunalJackpotPrizePoolModel poolModel)
        {
            // Pools are matched by JackpotIndex; an unknown index is ignored.
            var poolToUpdate = _currentJackpotModel.PrizePools.FirstOrDefault(pp => pp.JackpotIndex == poolModel.JackpotIndex, CommunalJackpotPrizePoolModel.Empty);
            
            if (poolToUpdate != CommunalJackpotPrizePoolModel.Empty)
            {
                poolToUpdate.SetNewAmount(poolModel.Amount);
            }
        }

        public double GetCurrentJackpotValue(int jackpotIndex)
        {
            // The first poll restarts the clock, so time that passed before any value was shown
            // does not count.
            if (!_isTickingStarted)
            {
                _lastTimePoolsUpdated = _dateTimeService.UtcNow();
                _isTickingStarted = true;
            }
            
            var timeElapsed = GetPoolUpdateElapsedTime();
            var goal = _currentJackpotModel.PrizePools[jackpotIndex].Amount;
            var previousGoal = _currentJackpotModel.PrizePools[jackpotIndex].OldAmount;
            var previousValue = _valuesOnLastUpdate[jackpotIndex];
            
            var updateType = GetPoolUpdateType(previousGoal, goal, previousValue, timeElapsed);
            // The approximation curve starts at elapsed zero, so outside first initialization its
            // time is shifted back by the gradual period. Outside first initialization this case
            // is reached only after that period, so the shifted value is never negative.
            var elapsedForApproximation = updateType == PoolUpdateType.Approximation && !_isFirstInitialization
                ? timeElapsed - GradualIncreasePeroidMilliseconds
                : timeElapsed;
            // Same-value and insignificant updates continue from the last displayed value; the
            // others start at 90% of the goal. Example: goal 1000, old goal 900, last value 850
            // and 10 000 ms elapsed give a gradual increase from 850 toward 900, about 859.26. At
            // 54 000 ms it reaches 900, where the approximation continues.
            var coefficient = (updateType == PoolUpdateType.SameValueUpdate || updateType == PoolUpdateType.InsignificantUpdate)
                ? previousValue / goal
                : BaseInitialGoalCoefficient;
            var start = goal * coefficient;
            var value = updateType == PoolUpdateType.GradualIncrease
                ? GetGradualIncreasingTickerValue(elapsedForApproximation, previousValue, start)
                : PrizePoolsMathHelper.GetApproximatedTickerValue(elapsedForApproximation, goal, coefficient);
            
            _currentValues[jackpotIndex] = value;

            UpdatePoolsIfNeeded();
            
            return value;
        }

        private void HandleRestoring()
        {
            // A null list leaves the restoring flag as it was; a non-empty one requests restoring.
            if (_currentJackpotModel.ActiveMiniGames != null)
            {
                _isRestoringNeeded = _currentJackpotModel.ActiveMiniGames.Length != 0;
            }
        }
        
        private PoolUpdateType GetPoolUpdateType(double jackpotOldAmount, double jackpotAmount, double valueOnLastUpdate, double elapsedTime)
        {
            // The order of checks matters: a lower goal, or a value already above the goal, resets
            // first, and gradual increase is chosen only when none of the earlier cases apply.
            if (jackpotOldAmount > jackpotAmount || valueOnLastUpdate > jackpotAmount)
            {
                return PoolUpdateType.Reset;
            }

            if (Math.Abs(jackpotOldAmount - jackpotAmount) < UpdateDifferenceMargin && !_isFirstInitialization)
            {
                return PoolUpdateType.SameValueUpdate;
            }

            // Example: with goal 1000, a last value of 950 exceeds the 900 threshold, so the value
            // keeps approximating from 950 instead of dropping to 900.
            if (valueOnLastUpdate > jackpotAmount * InitialGoalCoefficientThreshold)
            {
                return PoolUpdateType.InsignificantUpdate;
            }

            if (elapsedTime < GradualIncreasePeroidMilliseconds && !_isFirstInitialization)
            {
                return PoolUpdateType.GradualIncrease;
            }
            
            return PoolUpdateType.Approximation;
        }

        private double GetPoolUpdateElapsedTime()
        {
            return (_dateTimeService.UtcNow() - _lastTimePoolsUpdated).TotalMilliseconds;
        }
        
        private void UpdatePoolsIfNeeded()
        {
            if (GetPoolUpdateElapsedTime() > ForcedDataUpdatePeriodMilliseconds && !_arePoolsUpdating)
            {
                ForcePoolsUpdate();
            }
        }

        private void ForcePoolsUpdate()
        {
            _arePoolsUpdating = true;
            PrizePoolDataExpired?.Invoke();
        }

        private static double GetGradualIncreasingTickerValue(double elapsed, double startValue, double goal)
        {
            var coefficient = elapsed / GradualIncreasePeroidMilliseconds;
            var difference = goal - startValue;
            return coefficient * difference + startValue;
        }

        private enum PoolUpdateType
        {
            Reset,
            SameValueUpdate,
            InsignificantUpdate,
            GradualIncrease,
            Approximation
        }
    }
}
