/*
 * Drives the regular-challenge arena screen. It turns challenge storage, the current achievement,
 * reward models and assets into one of five view states: empty, expired, active, finished or all
 * completed. It also runs a countdown to expiry and shows a rewards table. The constructor wires
 * timer and view events and starts in the empty state; WithData or WithExpiredData then fills the
 * view. Once the rewards table is built, a one-time tutorial may play, with the rewards-click
 * handler detached until it ends. OnViewDispose removes the handlers the constructor attached.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Dashes.Common.Command;
using BRITEVEX.Dashes.RegularChallenges.Api.Achievement;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model;
using BRITEVEX.Dashes.RegularChallenges.Settings;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.Dashes.RegularChallenges.View.Arena
{
    public class DashesRegularChallengeArenaViewPresenter : PresenterBase<IDashesRegularChallengeArenaView>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("DashesRegularChallengeArenaViewPresenter");
        
        private const string SpinsLeftField = "spinsLeft_{0}";
        private const string ChallengesCountTemplate = "{0}/{1}";

        private const string ChallengesProgressTemplate = "{0}/{1}";

        /// <summary>
        /// Starts with an empty delegate so OnCollect can raise the event without a null check.
        /// </summary>
        public event Action Collect = () => {};
        
        private readonly DashesRegularChallengesSettings _settings;
        private readonly IDelayWrapper _delayWrapper;
        private readonly ICountDownTimer _countDownTimer;
        private readonly IPluralTextResolver _pluralTextResolver;
        private readonly ICommandFactory _commandFactory;

        private const int BeforeTutorialDelayMs = 500;
        private const int AfterTutorialDelayMs = 3500;

        /// <summary>
        /// Starts empty so the Length checks in the click and tutorial paths work before WithData
        /// runs.
        /// </summary>
        private BundleSkuUnitModel[] _rewards = System.Array.Empty<BundleSkuUnitModel>();
        private TableNode _table;

        public DashesRegularChallengeArenaViewPresenter(PresenterParameters parameters,
            DashesRegularChallengesSettings settings,
            IDelayWrapper delayWrapper,
            ICountDownTimer countDownTimer,
            IPluralTextResolver pluralTextResolver,
            ICommandFactory commandFactory) : base(parameters)
        {
            _settings = settings;
            _delayWrapper = delayWrapper;
            _countDownTimer = countDownTimer;
            _pluralTextResolver = pluralTextResolver;
            _commandFactory = commandFactory;
            
            // Every event attached here is detached again in OnViewDispose.
            _countDownTimer.Tick += OnTick;
            
            View.Collect += OnCollect;
            View.ScreenTouched += OnScreenTouched;

            SubscribeForRewardsTab();
            // Keeps timer and count hidden until data arrives.
            SetEmptyState();
        }

        /// <summary>
        /// Hides the header, but does not stop the countdown timer, and returns an already
        /// completed task.
        /// </summary>
        public Task<Unit> WithExpiredData()
        {
            View.SwitchToExpiredState();

            View.HideTimer();
            View.HideChallengesCount();
            
            return Task.FromResult(Unit.Nothing);
        }

        public Task<Unit> WithData(DashesRegularChallengesStorage storage,
            DashesRegularChallengeAchievementModel achievement, 
            BundleSkuUnitModel[] rewardsViews,
            Dictionary<string, Stream> assets,
            CancellationToken token)
        {
            _rewards = rewardsViews;
            
            SetupHeader(storage);
            // The header is set even when all challenges are complete, so the timer and count stay
            // visible in that state.
            if (storage.AllCompleted)
            {
                View.SwitchToAllCompletedState();   
            }
            else
            {
                SetupCurrentChallenge(storage.CurrentChallenge, achievement, assets);
            }
            
            // The rewards table is built before the tutorial runs, because the tutorial's second
            // step opens the rewards panel.
            return HandleRewards(token)
                .Then(_ => TryShowTutorial(token), token);
        }
        
        private void SetupCurrentChallenge(
            DashesRegularChallengeModel current, 
            DashesRegularChallengeAchievementModel achievement, 
            Dictionary<string, Stream> assets
        )
        {
            // Running and Failed both show the active state with progress. Any other status is
            // logged and falls back to the empty state, which also hides the header.
            switch (current.Status)
            {
                case Api.Challenges.Dto.DashesRegularChallengeStatus.Running:
                case Api.Challenges.Dto.DashesRegularChallengeStatus.Failed:
                    SetupActiveState(achievement, assets);
                    break;
                case Api.Challenges.Dto.DashesRegularChallengeStatus.Finished:
                    SetupFinishedState();
                    break;
                default:
                    Log.Warn($"challenge status {current.Status} not supported");
                    SetEmptyState();
                    break;
            }
        }

        private void SetupHeader(DashesRegularChallengesStorage storage)
        {
            View.ShowTimer();
            View.ShowChallengesCount();
            _countDownTimer.ResetAndStart(storage.Expiration);
                    
            // This gives the number of the challenge in progress, for example TotalCount 5 with 2
            // uncompleted gives 5 − 2 + 1 = 4, shown as "4/5". With none uncompleted the count
            // caps at "5/5" rather than reading 6.
            int current = storage.UncompletedCount == 0
                ? storage.TotalCount
                : storage.TotalCount - storage.UncompletedCount + 1;
                    
            View.SetChallengesCount(string.Format(ChallengesCountTemplate, current, storage.TotalCount));
        }
        
        private void OnTick(TimeSpan time)
        {
            // Called on each timer tick with the remaining time, which is formatted from its ticks
            // using the view's days template and an hh:mm:ss pattern.
            var t = TimeFormatter.FormatTimeToEnd(time.Ticks, View.DaysTemplate, View.DaysTemplate, "hh\\:mm\\:ss");
            View.SetTime(t);
        }

        private void OnCollect()
        {
            Collect();
        }

        private void OnRewardsClicked()
        {
            // The panel stays closed when there are no rewards, and the click handler remains
            // attached.
            if (_rewards.Length == 0)
                return;
            
            // Detaching prevents repeated clicks while the panel is open; OnScreenTouched
            // reattaches the handler after hiding the panel.
            UnsubscribeFromRewardsTab();
            ShowRewards();
        }

        private void OnScreenTouched()
        {
            HideRewards()
                .Then(SubscribeForRewardsTab);
        }

        private void SetEmptyState()
        {
            View.SwitchToEmptyState();

            View.HideTimer();
            View.HideChallengesCount();
        }
        
        private void SetupActiveState(
            DashesRegularChallengeAchievementModel achievement,
            Dictionary<string, Stream> assets)
        {
            View.SwitchToActiveState();

            View.SetChallengeDescription(achievement.Description);
            View.SetProgressText(GetShorthandProgressText(achievement.Progress, achievement.Target));

            View.SetProgress((float)achievement.Progress, (float)achievement.Target);

            // The gift box is replaced only when the assets contain the "arena_gift_box" key;
            // otherwise the view's own gift box remains.
            if (assets.ContainsKey("arena_gift_box"))
            {
                View.SetCustomGiftBox(assets["arena_gift_box"]);
            }
            
            if (achievement.HasLimits)
            {
                View.ShowLimit();

                // The plural resolver picks the text form matching SpinsLeft from the view's
                // texts, and the count is then substituted into that form's placeholder.
                var spinsLeft = string.Format(
                    _pluralTextResolver
                        .InitFromArt(View.SpinsLeftTexts, SpinsLeftField)
                        .Resolve(achievement.SpinsLeft),
                    achievement.SpinsLeft.ToString());

                View.SetLimitText(spinsLeft);
            }
            else
            {
                View.HideLimit();
            }
        }

        private string GetShorthandProgressText(double progress, double target)
        {
            // Progress that IsInsignificant reports shows as "0", and the target uses the ceiling
            // variant, so the upper bound is rounded up.
            var fromText = progress.IsInsignificant() ? "0" : progress.ToShorthandStringWithFractional();
            var toText = target.ToCeilingShorthandStringWithFractional();

            return string.Format(ChallengesProgressTemplate, fromText, toText);
        }

        private void SetupFinishedState()
        {
            View.SwitchToFinishedState();
        }

        private async Task<Unit> HandleRewards(CancellationToken token)
        {
            View.DisableRewards();
            
            // Removing the previous table stops a repeated WithData call from stacking a second
            // table in the container.
            if (_table != null)
            {
                View.RewardsContainer.RemoveChild(_table);
                _table = null;
            }
                
            if (_rewards.Length == 0)
            {
                return Unit.Nothing;
            }
                
            var commandParams = new DashesRewardsParams(
                View.RewardsContainer.BoundingRect.Size(), 
                View.RewardsContainer.TransformModel.Position);

            _table = await _commandFactory
                .Get<IDashesPrepareRewardsTableNodeCommand>()
                .Execute(_rewards, commandParams, token);

            // When the token was cancelled or the command returned nothing, no table is added to
            // the container.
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
            // Runs only once per user, and only when there are rewards to show in step two.
            if (_settings.HasSeenArenaTutorial || _rewards.Length == 0)
            {
                return;
            }

            // The tutorial is marked seen before it plays, so an interrupted tutorial is not shown
            // again.
            _settings.MarkTutorialSeen();
            // Clicks are ignored during the tutorial; the chain's final step reattaches the
            // handler.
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
            // The panel opens without a close option, so the user cannot dismiss it during the
            // tutorial's fixed 3500 ms delay.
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
            
            UnsubscribeFromRewardsTab();

            base.OnViewDispose();
        }

        private void SubscribeForRewardsTab()
        {
            // Detaching first guarantees the handler is attached at most once, since removing a
            // handler that isn't attached has no effect.
            UnsubscribeFromRewardsTab();
            View.RewardsClicked += OnRewardsClicked;
        }

        private void UnsubscribeFromRewardsTab()
        {
            View.RewardsClicked -= OnRewardsClicked;
        }
    }
}
