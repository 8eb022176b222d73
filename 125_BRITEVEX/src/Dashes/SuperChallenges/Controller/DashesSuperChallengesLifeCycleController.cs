/*
 * Keeps the super challenge reward flow in step with the challenge's life. On start it subscribes
 * to feature updates, loads the "super-dash" time challenge, listens for progress and arms a
 * countdown to its expiration. Progress updates and expiry both try to collect a finished reward,
 * with processed reward ids preventing a second collect. Feature updates and collects unsubscribe
 * everything, do their work and subscribe again, so handlers never pile up. Expiry of an
 * unfinished challenge clears or refreshes the data, depending on how long the feature itself has
 * left.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Logging;
using SF.Common.Utils;
using XLog;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ChallengeRules.API;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Command;
using BRITEVEX.Dashes.SuperChallenges.Api;
using BRITEVEX.Dashes.SuperChallenges.Api.Model;
using BRITEVEX.Dashes.SuperChallenges.Command;
using BRITEVEX.Dashes.SuperChallenges.Service;
using BRITEVEX.TimeChallenges.API.Model;

namespace BRITEVEX.Dashes.SuperChallenges.Controller
{
    public class DashesSuperChallengesLifeCycleController : ControllerBase
    {
        /// <summary>
        /// Threshold in seconds, compared with the feature's remaining time when an unfinished
        /// challenge expires.
        /// </summary>
        private const int MaxAllowedRefreshBeforeExpirationSeconds = 5;

        private static readonly Logger Log = LogManager.Default.GetLogger("DashesSuperChallengesLifeCycleController");

        private readonly IDashesSuperChallengesService _superChallengeService;
        private readonly ITimeChallengesServiceWrapper _timeChallengesServiceWrapper;
        private readonly DashesSuperChallengesModelBuilder _builder;
        private readonly ICommandFactory _commandFactory;
        private readonly ICountDownTimer _countDown;

        /// <summary>
        /// Reward ids already sent to collection; it is never cleared, so each id is collected at
        /// most once while the controller lives.
        /// </summary>
        private readonly List<string> _processedRewards = new List<string>();
        /// <summary>
        /// Starts as Empty rather than null, so unsubscribing before the first load only detaches
        /// from the shared Empty instance.
        /// </summary>
        private TimeChallengeInfoModel _timeChallenge = TimeChallengeInfoModel.Empty;

        public DashesSuperChallengesLifeCycleController(
            IDashesSuperChallengesService superChallengeService,
            ITimeChallengesServiceWrapper timeChallengesServiceWrapper,
            DashesSuperChallengesModelBuilder builder,
            ICommandFactory commandFactory,
            ICountDownTimer countDown)
        {
            _superChallengeService = superChallengeService;
            _timeChallengesServiceWrapper = timeChallengesServiceWrapper;
            _builder = builder;
            _commandFactory = commandFactory;
            _countDown = countDown;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            SubscribeOnAllUpdates();
        }

        private Task<Unit> SubscribeOnAllUpdates()
        {
            _superChallengeService.SuperChallengeUpdated += OnSuperChallengesFeatureUpdated;

            // The order matters: the countdown reads _timeChallenge, which is set only by
            // SubscribeOnTimeChallengeUpdates.
            return Observable.FromAsync(GetTimeChallenge)
                             .Then(SubscribeOnTimeChallengeUpdates, StopToken)
                             .Then(SubscribeOnTimeChallengeExpiration, StopToken);
        }

        private void OnSuperChallengesFeatureUpdated()
        {
            Log.Info("OnSuperChallengesFeatureUpdated");

            // Full resubscribe: handlers are removed, the cached challenge is dropped, and
            // SubscribeOnAllUpdates then loads it anew.
            Observable.FromAsync(UnsubscribeFromUpdates)
                      .Then(_ => { ClearChallengeInfo(); }, StopToken)
                      .Then(SubscribeOnAllUpdates, StopToken);
        }

        private Task<TimeChallengeInfoModel> GetTimeChallenge()
        {
            return _timeChallengesServiceWrapper.Get("super-dash");
        }

        private Task<Unit> SubscribeOnTimeChallengeUpdates(TimeChallengeInfoModel timeChallenge)
        {
            _timeChallenge = timeChallenge;
            _timeChallenge.ProgressUpdated += OnTimeChallengesUpdated;

            return Task.FromResult(Unit.Nothing);
        }

        private void SubscribeOnTimeChallengeExpiration()
        {
            // A challenge that is already expired is handled at once instead of arming the
            // countdown.
            if (!_timeChallenge.Expiration.IsExpired())
            {
                _countDown.ResetAndStart(_timeChallenge.Expiration);
                _countDown.Expire += OnTimeChallengeExpired;
                return;
            }

            _countDown.Stop();
            OnTimeChallengeExpired();
        }

        private void OnTimeChallengeExpired()
        {
            Log.Info(LogCategory.Feature, "TimeChallenge for SuperDash Expired.  UniqueId = " + _timeChallenge.UniqueId);

            UnsubscribeFromExpiration();

            if (_timeChallenge.Status == TimeChallengeStatus.Finished)
            {
                TryCollect();
                return;
            }

            // Example: with 3 seconds left, 3 < 5, so only the cache is cleared; with 10 seconds
            // left, all info is refreshed.
            if (_superChallengeService.SuperChallengeFeatureInfo.ExpirationSecondsRemained < MaxAllowedRefreshBeforeExpirationSeconds)
            {
                ClearChallengeInfo();
                return;
            }

            RefreshAllInfo();
        }

        private void ClearChallengeInfo()
        {
            Log.Info(LogCategory.Feature, "ClearChallengeInfo");
            _timeChallengesServiceWrapper.CleanCache("super-dash");
        }

        private Task<Unit> RefreshAllInfo()
        {
            Log.Info(LogCategory.Feature, "RefreshAllInfo");
            return _commandFactory.Get<DashesSuperChallengeRefreshInfoCommand>().Execute(StopToken);
        }

        private void OnTimeChallengesUpdated()
        {
            TryCollect();
        }

        private void TryCollect()
        {
            // Progress updates and expiry can both reach this point for the same reward; the
            // processed-ids check lets only the first through.
            if (IsChallengeCanBeCollected())
            {
                _processedRewards.Add(_timeChallenge.RewardId);
                CollectFlow();
            }
        }

        /// <summary>
        /// Virtual so a subclass can run work before the collect; the base version detaches all
        /// handlers, collects, then subscribes again from scratch.
        /// </summary>
        protected virtual Task<Unit> CollectFlow()
        {
            return Observable.FromAsync(UnsubscribeFromUpdates)
                             .Then(RunCollect, StopToken)
                             .Then(SubscribeOnAllUpdates, StopToken);
        }

        private bool IsChallengeCanBeCollected()
        {
            return _timeChallenge.Status == TimeChallengeStatus.Finished
                   && !_processedRewards.Contains(_timeChallenge.RewardId);
        }

        private Task<DashesPopupResult> RunCollect()
        {
            _processedRewards.Add(_timeChallenge.RewardId);

            // An empty description is passed because the collect needs only the status, reward and
            // asset keys.
            return _commandFactory.Get<DashesSuperChallengeCollectCommand>().Execute(this, _builder.Build(_timeChallenge, string.Empty));
        }

        private Task<Unit> UnsubscribeFromUpdates()
        {
            _superChallengeService.SuperChallengeUpdated -= OnSuperChallengesFeatureUpdated;

            UnsubscribeFromExpiration();
            // Guards against a null challenge, since _timeChallenge is replaced with whatever the
            // wrapper returned.
            if (_timeChallenge != null)
            {
                _timeChallenge.ProgressUpdated -= OnTimeChallengesUpdated;
            }

            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// The handler is removed before stopping, so stopping the timer cannot deliver a late
        /// expiry to this controller.
        /// </summary>
        private void UnsubscribeFromExpiration()
        {
            _countDown.Expire -= OnTimeChallengeExpired;
            _countDown.Stop();
        }

        protected override void OnStop()
        {
            UnsubscribeFromUpdates();
        }

        protected override void OnDispose()
        {
        }
    }
}
