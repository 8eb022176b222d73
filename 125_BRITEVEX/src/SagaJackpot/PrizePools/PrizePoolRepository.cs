/*
 * Keeps the prize pool data of the active jackpot instance and computes the ticking value shown
 * for each of three pools. SetJackpotInfoModel stores fresh data, snapshots the values last shown
 * as start points and carries the previous amounts over. It also flags pools whose version changed
 * with a winner other than the current user. GetCurrentJackpotValue is polled per pool; it picks
 * an update type, then interpolates linearly or approximates exponentially. It raises
 * PrizePoolDataExpired once more than 150 s pass without new data, and the next
 * SetJackpotInfoModel re-arms it.
 */
using System;
using System.Linq;
using Linq.Extras;
using SF.Common.Time;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.Contracts.Session;
using BRITEVEX.SagaJackpot.Model;

namespace BRITEVEX.SagaJackpot.PrizePools
{
    public class PrizePoolRepository : IPrizePoolRepository
    {
        /// <summary>
        /// Starts with an empty handler, so raising it never needs a null check.
        /// </summary>
        public event Action PrizePoolDataExpired = () => { };

        private readonly IDateTimeService _dateTimeService;
        private readonly IGameSession _gameSession;

        public CommunalJackpotModel JackpotModel => _currentJackpotModel;
        public string[] ActiveMiniGames => _currentJackpotActiveGames;
        public int MaxAvailableJackpotIndex => _currentJackpotMaxAvailableJackpotIndex;
        public bool IsRestoringNeeded => _isRestoringNeeded;

        /// <summary>
        /// The pool arrays are sized for three pools, and SetJackpotInfoModel reads exactly this
        /// many prize pools from both the new and the previous model.
        /// </summary>
        private const int MaxActiveGames = 3;
        /// <summary>
        /// Times are milliseconds, matching GetPoolUpdateElapsedTime: 54 s of linear growth after
        /// new data.
        /// </summary>
        private const double GradualIncreaseDuration = 54000;
        /// <summary>
        /// A fresh approximation starts at 90% of the pool amount and climbs toward the full
        /// amount.
        /// </summary>
        private const float AverageCoefficient = 0.9f;
        /// <summary>
        /// 150 s without new data triggers PrizePoolDataExpired.
        /// </summary>
        private const double PoolsUpdateInterval = 150000;
        /// <summary>
        /// _currentValues holds the last value returned per pool; _valuesOnLastUpdate copies it
        /// when data arrives and becomes the start of the next animation.
        /// </summary>
        private readonly double[] _currentValues = new double[MaxActiveGames];
        private readonly double[] _valuesOnLastUpdate = new double[MaxActiveGames];
        /// <summary>
        /// Set when data arrives and cleared by the first GetJackpotWinner call for that pool.
        /// </summary>
        private readonly bool[] _jackpotWinners = new bool[MaxActiveGames];

        private CommunalJackpotModel _currentJackpotModel = CommunalJackpotModel.Empty;
        private CommunalJackpotInfoModel _jackpotModel = CommunalJackpotInfoModel.Empty;
        private string[] _currentJackpotActiveGames;
        private int _currentJackpotMaxAvailableJackpotIndex;
        private DateTime _lastTimePoolsUpdated;
        /// <summary>
        /// Stays true until data arrives after ticking has begun; while true, the SameValueUpdate
        /// and GradualIncrease cases are never chosen.
        /// </summary>
        private bool _isFirstInitialization = true;
        private bool _isTickingStarted;
        /// <summary>
        /// Blocks repeated PrizePoolDataExpired raises until SetJackpotInfoModel runs.
        /// </summary>
        private bool _arePoolsUpdating;
        private bool _isRestoringNeeded;
        private string _activeInstanceId = string.Empty;

        public PrizePoolRepository(IDateTimeService dateTimeService, IGameSession gameSession)
        {
            _dateTimeService = dateTimeService;
            _gameSession = gameSession;
        }

        /// <summary>
        /// Only loads with isDataFromMessaging false replace the active mini-game list and the max
        /// available index; messaging data updates the model alone.
        /// </summary>
        public void SetJackpotInfoModel(CommunalJackpotInfoModel model, bool isDataFromMessaging = false)
        {
            _jackpotModel = model;

            // Picks the active instance from the new data, falling back to Empty when it is
            // absent.
            var currentModel = model.Jackpots.FirstOrDefault(j => j.JackpotInstanceId == _activeInstanceId, CommunalJackpotModel.Empty);

            // Skipped on the first load, when there is no previous model to compare.
            if (_currentJackpotModel != CommunalJackpotModel.Empty)
            {
                for (int i = 0; i < MaxActiveGames; i++)
                {
                    var currentPrizePoolModel = currentModel.PrizePools[i];
                    var lastPrizePoolModel = _currentJackpotModel.PrizePools[i];
                    // The old amount lets GetPoolUpdateType compare the previous and new amounts,
                    // and the shown-value snapshot becomes the start of the next animation.
                    currentPrizePoolModel.SetOldAmount(lastPrizePoolModel.Amount);
                    _valuesOnLastUpdate[i] = _currentValues[i];

                    // A changed version with a winner id other than this user flags the pool, so
                    // GetJackpotWinner reports that win once.
                    if (currentPrizePoolModel.Version != lastPrizePoolModel.Version && _gameSession.UserId != currentPrizePoolModel.LastWinnerUserId)
                    {
                        _jackpotWinners[i] = true;
                    }
                }

                // Only data arriving after ticking began ends the first-initialization phase.
                _isFirstInitialization = !_isTickingStarted;
            }

            // Restarts the elapsed clock, so both the animation and the 150 s refresh timer count
            // from this moment.
            _lastTimePoolsUpdated = _dateTimeService.UtcNow();

            _currentJackpotModel = currentModel;

            if (!isDataFromMessaging)
            {
                _currentJackpotActiveGames = _currentJackpotModel.ActiveMiniGames;
                _currentJackpotMaxAvailableJackpotIndex = _currentJackpotModel.MaxAvailableJackpotIndex;
            }
            
            // Recomputes the restore flag from the active games; the flag stays as it was while no
            // active-game list has been loaded.
            HandleRestoring();

            // Re-arms PrizePoolDataExpired for the next refresh cycle.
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
            // An empty id is ignored, and activating the already active id does nothing.
            if (instanceId == string.Empty)
                return;

            if (instanceId != _activeInstanceId)
            {
                _activeInstanceId = instanceId;
                // Switches to the stored data for that instance, or to Empty if the last info
                // model lacked it.
                _currentJackpotModel = _jackpotModel.Jackpots.FirstOrDefault(j => j.JackpotInstanceId == _activeInstanceId, CommunalJackpotModel.Empty);
                // Active games are replaced only after a full load has set them once, and only
                // when the new instance has its own list.
                if (_currentJackpotActiveGames != null && _currentJackpotModel.ActiveMiniGames != null)
                {
                    _currentJackpotActiveGames = _currentJackpotModel.ActiveMiniGames;
                    _currentJackpotMaxAvailableJackpotIndex = _currentJackpotModel.MaxAvailableJackpotIndex;
                }
                HandleRestoring();
            }
        }

        /// <summary>
        /// Returns a winner once per flag: the first call clears the flag, and later calls get
        /// Empty until new data flags the pool again. The index must lie in 0 to 2.
        /// </summary>
        public SagaJackpotWinnerModel GetJackpotWinner(int index)
        {
            if (_jackpotWinners[index])
            {
                _jackpotWinners[index] = false;
                return new SagaJackpotWinnerModel(_currentJackpotModel.PrizePools[index].LastWinnerName);
            }

            return SagaJackpotWinnerModel.Empty;
        }

        /// <summary>
        /// Sets the new amount on the current model's pool with the same jackpot index; an unknown
        /// index is ignored. Unlike SetJackpotInfoModel, it leaves the clock and the value
        /// snapshots untouched.
        /// </summary>
        public void UpdateSinglePoolValue(CommunalJackpotPrizePoolModel poolModel)
        {
            var pool = _currentJackpotModel.PrizePools.FirstOrDefault(pp => pp.JackpotIndex == poolModel.JackpotIndex, CommunalJackpotPrizePoolModel.Empty);
            if (pool != CommunalJackpotPrizePoolModel.Empty)
            {
                pool.SetNewAmount(poolModel.Amount);
            }
        }

        public double GetCurrentJackpotValue(int jackpotIndex)
        {
            // The first poll restarts the clock, so a load made before any ticking does not count
            // as elapsed animation time.
            if (!_isTickingStarted)
            {
                _lastTimePoolsUpdated = _dateTimeService.UtcNow();
                _isTickingStarted = true;
            }

            var elapsed = GetPoolUpdateElapsedTime();
            var jackpotAmount = _currentJackpotModel.PrizePools[jackpotIndex].Amount;
            var jackpotOldAmount = _currentJackpotModel.PrizePools[jackpotIndex].OldAmount;
            var valueOnLastUpdate = _valuesOnLastUpdate[jackpotIndex];

            var updateType = GetPoolUpdateType(jackpotOldAmount, jackpotAmount, valueOnLastUpdate, elapsed);

            // After mid-ticking data, Approximation is only reached once 54 s have passed, so
            // shifting back 54 s starts the curve at its 90% point. E.g. 60 s elapsed gives 6 s of
            // curve, right where the linear phase ended at 90%.
            var updatedElapsed = updateType == PoolUpdateType.Approximation && !_isFirstInitialization ? elapsed - GradualIncreaseDuration : elapsed;
            // For SameValueUpdate and InsignificantUpdate the coefficient is the shown share of
            // the amount, so the curve resumes from the shown value; e.g. 950 shown of 1000 gives
            // 0.95. Every other type starts from 0.9.
            var updatedValueOnLastUpdate = updateType == PoolUpdateType.SameValueUpdate || updateType == PoolUpdateType.InsignificantUpdate ? valueOnLastUpdate / jackpotAmount : AverageCoefficient;
            var goal = jackpotAmount * updatedValueOnLastUpdate;
            // GradualIncrease moves linearly from the last shown value to 90% of the amount over
            // 54 s. Every other type, Reset included, uses the exponential approximation toward
            // the full amount.
            var poolValue = updateType == PoolUpdateType.GradualIncrease ? GetGradualIncreasingTickerValue(updatedElapsed, valueOnLastUpdate, goal)
                                                                         : PrizePoolsMathHelper.GetApproximatedTickerValue(updatedElapsed, jackpotAmount, updatedValueOnLastUpdate);
            _currentValues[jackpotIndex] = poolValue;

            // Checked on each poll, so the expiry event is raised from here rather than from a
            // timer.
            UpdatePoolsIfNeeded();

            return poolValue;
        }

        private void HandleRestoring()
        {
            if (_currentJackpotActiveGames != null)
            {
                _isRestoringNeeded = _currentJackpotActiveGames.Length != 0;
            }
        }

        /// <summary>
        /// Checked in order. A drop in amount, or a shown value above it, is Reset; after the first
        /// phase, a change under 1 is SameValueUpdate; a shown value above 90% of the amount is
        /// InsignificantUpdate; within 54 s of data, GradualIncrease applies. E.g. old 1000, new
        /// 1200, shown 1000, 10 s in: 1000 is not above 1080, so GradualIncrease.
        /// </summary>
        private PoolUpdateType GetPoolUpdateType(double jackpotOldAmount, double jackpotAmount, double valueOnLastUpdate, double elapsedTime)
        {
            if (jackpotOldAmount > jackpotAmount || valueOnLastUpdate > jackpotAmount)
                return PoolUpdateType.Reset;

            if (Math.Abs(jackpotOldAmount - jackpotAmount) < 1 && !_isFirstInitialization)
                return PoolUpdateType.SameValueUpdate;

            if (valueOnLastUpdate > jackpotAmount * AverageCoefficient)
                return PoolUpdateType.InsignificantUpdate;

            if (elapsedTime < GradualIncreaseDuration && !_isFirstInitialization)
                return PoolUpdateType.GradualIncrease;

            return PoolUpdateType.Approximation;
        }

        private double GetPoolUpdateElapsedTime()
        {
            return (_dateTimeService.UtcNow() - _lastTimePoolsUpdated).TotalMilliseconds;
        }

        private void UpdatePoolsIfNeeded()
        {
            if (GetPoolUpdateElapsedTime() > PoolsUpdateInterval && !_arePoolsUpdating)
            {
                ForcePoolsUpdate();
            }
        }

        private void ForcePoolsUpdate()
        {
            _arePoolsUpdating = true;
            PrizePoolDataExpired();
        }

        /// <summary>
        /// Linear interpolation, e.g. start 1000, goal 1080 and 27 s elapsed give 1000 + 0.5 × 80 =
        /// 1040.
        /// </summary>
        private static double GetGradualIncreasingTickerValue(double elapsed, double startValue, double goal)
        {
            return elapsed / GradualIncreaseDuration * (goal - startValue) + startValue;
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
