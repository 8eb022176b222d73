/*
 * Presents the super challenge arena screen. The constructor wires the countdown timer, the view
 * events and the rewards tab click, then shows the empty state. WithData fills in the timer, the
 * challenge's active, finished or empty state and the rewards table, and after the table is built
 * it may run a one-time tutorial. Rewards open on a tab click and close on a screen touch, and the
 * tab handler is detached while rewards are showing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Logging;
using SF.Common.Time;
using SF.Common.Utils;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Dashes.Common.Command;
using BRITEVEX.Dashes.SuperChallenges.Api.Model;
using BRITEVEX.Dashes.SuperChallenges.Settings;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.TimeChallenges.API.Model;
using XLog;

namespace BRITEVEX.Dashes.SuperChallenges.View
{
    public class DashesSuperChallengeArenaViewPresenter :
        PresenterBase<IDashesSuperChallengeArenaView>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DashesSuperChallengeArenaViewPresenter");

        private const string ChallengesProgressTemplate = "{0}/{1}";

        /// <summary>
        /// Tutorial pacing in milliseconds: a 500 ms pause after step one, then rewards and step
        /// two stay up for 3500 ms before they are hidden.
        /// </summary>
        private const int BeforeTutorialDelayMs = 500;
        private const int AfterTutorialDelayMs = 3500;

        private readonly DashesSuperChallengesSettings _settings;
        private readonly IDelayWrapper _delayWrapper;
        private readonly ICountDownTimer _countDownTimer;
        private readonly ICommandFactory _commandFactory;
        
        private TableNode _table;
        /// <summary>
        /// Starts empty, so the rewards click and tutorial checks see zero rewards before WithData
        /// runs.
        /// </summary>
        private BundleSkuUnitModel[] _rewards = new BundleSkuUnitModel[0];

        public event Action Collect = delegate { };

        public DashesSuperChallengeArenaViewPresenter(PresenterParameters parameters,
            ICountDownTimer countDownTimer,
            ICommandFactory commandFactory, 
            DashesSuperChallengesSettings settings,
            IDelayWrapper delayWrapper) : base(parameters)
        {
            _countDownTimer = countDownTimer;
            _commandFactory = commandFactory;
            _settings = settings;
            _delayWrapper = delayWrapper;
            
            _countDownTimer.Tick += OnTick;

            View.Collect += OnCollect;
            View.ScreenTouched += OnScreenTouched;
            
            SubscribeForRewardsTab();
            
            SetEmptyState();
        }

        public Task<Unit> WithData(DashesSuperChallengesFeatureInfoModel superChallengeFeatureInfo,
            DashesSuperChallengeModel superChallenge, 
            BundleSkuUnitModel[] rewards, Dictionary<string, Stream> assets,
            CancellationToken token)
        {
            _rewards = rewards;
            SetupTimer(superChallengeFeatureInfo, superChallenge);
            SetupCurrentChallenge(superChallenge, assets);
            // The returned task completes once the rewards table is handled and the tutorial has
            // been started; the tutorial sequence itself is not awaited.
            return HandleRewards(token).Then(_ =>
            { 
                TryShowTutorial(token);
            }, token);
        }

        private void SetupCurrentChallenge(DashesSuperChallengeModel superChallenge, Dictionary<string, Stream> assets)
        {
            switch (superChallenge.Status)
            {
                case TimeChallengeStatus.ACTIVE:
                    SetupActiveState(superChallenge, assets);
                    break;
                case TimeChallengeStatus.COMPLETED:
                    SetupFinishedState();
                    break;
                default:
                    Log.Warn($"challenge status {superChallenge.Status} not supported");
                    SetEmptyState();
                    break;
            }
        }

        private void SetupTimer(DashesSuperChallengesFeatureInfoModel superChallengeFeatureInfo,
            DashesSuperChallengeModel superChallenge)
        {
            // Counts down to the challenge's own expiration while it is still running; once that
            // has passed, the timer falls back to the feature's expiration.
            if (!superChallenge.Expiration.IsExpired())
            {
                _countDownTimer.ResetAndStart(superChallenge.Expiration);
                return;
            }

            _countDownTimer.ResetAndStart(superChallengeFeatureInfo.Expiration);
        }

        private void OnTick(TimeSpan time)
        {
            // The backslashes escape the colons, as .NET custom time formats require, giving text
            // such as 05:07:09.
            var formattedString = TimeFormatter.FormatTimeToEndShortened(time.Ticks,
                View.DaysTemplate,
                View.DaysAndHoursTemplate,
                "hh\\:mm\\:ss");
            View.SetTime(formattedString);
        }

        private void OnCollect()
        {
            Collect();
        }
        
        private void OnRewardsClicked()
        {
            // With no rewards the click is ignored and the tab stays subscribed.
            if (_rewards.Length == 0)
            {
                return;
            }
            
            // Unsubscribing first keeps further tab clicks from reopening rewards that are already
            // showing; OnScreenTouched restores the handler once they are hidden.
            UnsubscribeFromRewardsTab();
            ShowRewards();
        }

        private void OnScreenTouched()
        {
            // The tab handler is re-added only after the hide task completes.
            HideRewards().Then(SubscribeForRewardsTab);
        }        

        private void SetupActiveState(DashesSuperChallengeModel superChallenge, Dictionary<string, Stream> assets)
        {
            View.ShowTimer();
            View.SwitchToActiveState();
            View.SetChallengeDescription(superChallenge.Description);
            View.SetProgressText(GetShorthandProgressText(superChallenge.Progress, superChallenge.Target));
            View.SetProgress((float) superChallenge.Progress, (float) superChallenge.Target);

            // A custom gift box image is set only when the assets include the "arena_gift_box"
            // key.
            if (assets.ContainsKey("arena_gift_box"))
            {
                View.SetCustomGiftBox(assets["arena_gift_box"]);
            }
        }

        private string GetShorthandProgressText(double progress, double target)
        {
            // Progress that IsInsignificant treats as negligible at a 0.01 tolerance prints as a
            // plain "0", so the text reads "0/" followed by the target. The target uses the
            // ceiling shorthand variant.
            var currentProgress = progress.IsInsignificant(0.01) ? "0" : progress.ToShorthandStringWithFractional();

            var currentStep = target.ToCeilingShorthandStringWithFractional();

            return string.Format(ChallengesProgressTemplate, currentProgress, currentStep);
        }

        private void SetupFinishedState()
        {
            View.ShowTimer();
            View.SwitchToFinishedState();
        }

        public void SetEmptyState()
        {
            View.HideTimer();
            View.SwitchToEmptyState();
        }

        private async Task<Unit> HandleRewards(CancellationToken token)
        {
            View.DisableRewards();
            
            // A table from an earlier WithData call is detached first, so repeated calls do not
            // stack tables in the container.
            if (_table != null)
            {
                View.RewardsContainer.RemoveChild(_table);
                _table = null;
            }

            if (_rewards.Length == 0)
            {
                return Unit.Nothing;
            }
            
            _table = await _commandFactory
                .Get<IDashesPrepareRewardsTableNodeCommand>()
                .Execute(_rewards, new DashesRewardsParams(View.RewardsContainer.BoundingRect.Size(), View.RewardsContainer.TransformModel.Position), token);
            
            // If the token was cancelled while the table was being built, the new table is
            // disposed instead of added; a null result adds nothing.
            if (token.IsCancellationRequested || _table == null)
            {
                _table.DisposeIfNotNull();
                return Unit.Nothing;
            }

            View.RewardsContainer.AddChild(_table);
            return Unit.Nothing;
        }

        private void TryShowTutorial(CancellationToken token)
        {
            // The tutorial runs at most once per user and only when there are rewards to show in
            // it.
            if (_settings.HasSeenArenaTutorial || _rewards.Length == 0)
            {
                return;
            }

            // The flag is set before the sequence starts, so an interrupted run is not replayed.
            _settings.MarkTutorialSeen();
            
            // The rewards tab stays detached for the whole sequence and is reattached at its end,
            // so tab clicks cannot open rewards mid-tutorial.
            UnsubscribeFromRewardsTab();
            
            ShowFirstTutorialStep()
                .ThenAsync(() => _delayWrapper.Delay(BeforeTutorialDelayMs), token)
                .ThenAsync(ShowRewardsWithTutorial, token)
                .ThenAsync(HideRewards, token)
                .Then(SubscribeForRewardsTab, token);
        }
        
        private Task ShowFirstTutorialStep()
        {
            return View.ShowTutorialStepOne();
        }
        
        private Task ShowRewardsWithTutorial()
        {
            // Passing false shows the rewards without the ability to close them while the tutorial
            // text is up.
            ShowRewards(false);
            View.ShowTutorialStepTwo();
            return _delayWrapper.Delay(AfterTutorialDelayMs);
        }

        private void ShowRewards(bool withAbilityToClose = true)
        {
            View.HideGiftBox();
            View.ShowRewards(withAbilityToClose);
        }
        
        private Task HideRewards()
        {
            View.ShowGiftBox();
            return View.HideRewards();
        }

        protected override void OnViewDispose()
        {
            _countDownTimer.Tick -= OnTick;

            View.Collect -= OnCollect;
            View.ScreenTouched -= OnScreenTouched;
            
            // Removes the tab handler whether or not it is currently attached; removing an absent
            // handler does nothing.
            UnsubscribeFromRewardsTab();

            base.OnViewDispose();
        }

        private void SubscribeForRewardsTab()
        {
            // Removing first leaves at most one OnRewardsClicked handler, since several paths call
            // this.
            UnsubscribeFromRewardsTab();
            View.RewardsClicked += OnRewardsClicked;
        }
        private void UnsubscribeFromRewardsTab()
        {
            View.RewardsClicked -= OnRewardsClicked;
        }
    }
}
