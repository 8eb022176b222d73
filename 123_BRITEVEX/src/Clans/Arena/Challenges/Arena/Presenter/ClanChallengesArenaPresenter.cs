/*
 * Drives the clan challenge arena popup: it turns a ChallengeFullModel into view calls for the
 * header, texts, logos, countdown, progress bar, mid-reward icons, final reward and info tooltip.
 * The constructor wires the view, timer, touch hook and mid-reward presenters, then builds the
 * screen once. UpdateState replays only the parts that depend on the model: the state branch,
 * progress and mid rewards. The view's own events, the timer and the mid-reward presenters feed
 * back through the handlers here, and the public events pass user actions on to the owner.
 * OnViewDispose removes those subscriptions.
 */
using Monosyne.Components;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using SF.Common.UI.Controls.V3.Factory;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Challenges.Arena.View;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.TextProvider;
using XLog;

namespace BRITEVEX.Clans.Arena.Challenges.Arena.Presenter
{
    public class ClanChallengesArenaPresenter : PresenterBase<IClanChallengesArenaView>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanChallengesArenaPresenter));

        /// <summary>
        /// Each event starts with an empty handler, so raising it needs no null check even when
        /// nobody has subscribed.
        /// </summary>
        public event Action TimerFinished = () => { };
        public event Action<ChallengeRewardModel> OnCollectMidReward = _ => { };
        public event Action OnCollectAllRewards = () => { };
        public event Action OnCtaClicked = () => { };
        
        /// <summary>
        /// Step between the show animations of the final SKU holders: holder i waits i times this
        /// many milliseconds, so three holders start at 0, 80 and 160 ms.
        /// </summary>
        private const int FinalSkuAsyncDelayMs = 80;

        private readonly ClanLogo _clanLogoModel;
        private readonly CountDownTimer _countDownTimer;
        private readonly ISkuTextProvider _skuTextProvider;
        private readonly IHighlightingNodesComponent _highlightingNodesComponent;
        private readonly TouchHook _touchHook;
        private readonly ClanChallengesMidRewardIconPresenter[] _midRewardIconPresenters;
        private readonly CancellationToken _stopToken;

        private ChallengeFullModel _challengeFullModel;
        /// <summary>
        /// Taken from the SkuIcons array length in the constructor; it bounds every loop over
        /// View.SkuHolders that shows holders, so the view must have at least this many holders.
        /// </summary>
        private readonly int _skuImagesCount;

        public ClanChallengesArenaPresenter(
            PresenterParameters parameters,
            ClanChallengesArenaPresenterParams additionParams,
            CountDownTimer countDownTimer,
            IHighlightingNodesComponentFactory highlightingNodesComponentFactory,
            TouchHook.Factory touchHookFactory,
            ISkuTextProvider skuTextProvider) : base(parameters)
        {
            _countDownTimer = countDownTimer;
            _skuTextProvider = skuTextProvider;

            _challengeFullModel = additionParams.ChallengeFullModel;
            _clanLogoModel = additionParams.ClanLogoModel;
            _midRewardIconPresenters = additionParams.MidRewardIconPresenters;
            _skuImagesCount = additionParams.SkuIcons.Length;
            _stopToken = additionParams.StopToken;

            // View is already usable here, before InitView runs, because the highlighting
            // component is built on its MainContainer.
            _highlightingNodesComponent = highlightingNodesComponentFactory.Create(View.MainContainer);
            _countDownTimer.Tick += UpdateCountDownTimerText;
            _countDownTimer.Expire += () => { TimerFinished(); };

            View.BackClicked += OnBackClicked;
            View.CloseClicked += OnCloseClicked;
            View.CentralButtonClicked += OnCentralButtonClicked;
            View.InfoButtonClicked += OnInfoButtonClicked;
            // ProgressReady is the only view event removed last in OnViewDispose, after the timer
            // and mid-reward presenters are released.
            View.ProgressReady += OnProgressReady;

            // The touch hook is only armed in OnInfoButtonClicked; its Canceled event closes the
            // info tooltip through OnTouchCanceled.
            _touchHook = touchHookFactory.Invoke("ClanChallengesArenaPresenter");
            _touchHook.Canceled += OnTouchCanceled;

            // Mid-reward scenes are attached to ExtraRewardHolder first, so that later
            // UpdateMidRewards calls can position them. SetFinalSkuImages runs last and fills the
            // holders from index 0.
            InitMidRewardsViews();
            InitView();
            SetFinalSkuImages(additionParams.SkuIcons);
        }

        /// <summary>
        /// Swaps in a fresh model and replays only the state-dependent parts. Header, description,
        /// logos and the info button keep what InitView set from the first model.
        /// </summary>
        public void UpdateState(ChallengeFullModel challengeFullModel)
        {
            _challengeFullModel = challengeFullModel;
            InitState();
            UpdateProgressBarAndText();
            UpdateMidRewards();
        }

        /// <summary>
        /// Prepares localized text for the first SKU of a just-collected mid reward, then shows its
        /// tooltip. When firstSku is null, no setup happens and the tooltip gets an empty string.
        /// </summary>
        public async Task InitMidRewardJustCollected(ChallengeRewardModel collectedReward, SkuModel firstSku, CancellationToken disposeToken)
        {
            var firstItemText = string.Empty;
            if (firstSku != null)
            {
                await _skuTextProvider.Setup(new[] { firstSku }, "ClanChallengesDynamicSkus", disposeToken);
                // The text provider setup is awaited, so the popup may have been disposed in the
                // meantime; returning here keeps it from reading text or touching the view after
                // that.
                if(disposeToken.IsCancellationRequested)
                {
                    return;
                }
                firstItemText = _skuTextProvider.GetText(firstSku);
            }

            // The tooltip appears only for a reward whose model reports IsCollected; otherwise the
            // method just finishes after any text setup.
            if (collectedReward.IsCollected)
            {
                await View.ShowMidRewardTooltip(collectedReward?.CustomIconUrl, firstSku, firstItemText);
            }
        }

        /// <summary>
        /// Called after a collect-all attempt. If the model still shows the final reward as
        /// uncollected, the central button is faded back in, which reverses the fade-out in
        /// CollectAllRewards. Otherwise it shows the received amounts, animates the SKU holders in
        /// and hides every mid-reward icon.
        /// </summary>
        public void InitFinalRewardJustCollected()
        {
            if (!_challengeFullModel.IsFinalRewardCollected)
            {
                View.ShowCentralButton();
                View.FadeInCentralButton();
                return;
            }

            var collectedAmount = InitFinalCollectedCoins();
            InitFinalCoinsPersonalEffort(collectedAmount);
            ShowFinalCollectedSkuImages(hasAnimation: true);
            View.SetYourRewardText(View.YourRewardTxtYourRewardText);
            View.ShowFinalRewardAnimated();
            _midRewardIconPresenters.Each(midPresenter => { midPresenter.Hide(); });
        }

        /// <summary>
        /// Reads the amount from the unit with SkuId "0" in RewardedBundleModel and writes it to
        /// the view with comma grouping. If that unit is missing or its data is not a
        /// SkuDataAmountModel, it logs an error and returns 0, so the personal-effort step then
        /// shows nothing.
        /// </summary>
        private double InitFinalCollectedCoins()
        {
            var finalRewardCoinsAmountModel =
                _challengeFullModel
                .GetFinalReward()
                .RewardedBundleModel
                .FilteredSkuUnits
                .FirstOrDefault(skuUnit => skuUnit.SkuId == "0")?
                .Data as
                    SkuDataAmountModel;

            if (finalRewardCoinsAmountModel != null)
            {
                var collectedAmount = finalRewardCoinsAmountModel.Amount;
                View.SetFinalReceivedCoinsAmount(collectedAmount.ToCommaSeparatedString());
                return collectedAmount;
            }
            Log.Error("Can not display final coins collected amount, because coinsUnit is null, or coinsUnit.Data is not CurrencySkuUnitDataModel");
            return 0;
        }

        /// <summary>
        /// Compares the received amount with the same unit in BundleModel and shows only a positive
        /// surplus. For example, 1500 received against 1000 shows "500"; an equal or smaller
        /// amount, or a missing unit, shows no text.
        /// </summary>
        private void InitFinalCoinsPersonalEffort(double collectedAmount)
        {
            var finalRewardCoinsAmountModel =
                _challengeFullModel
                .GetFinalReward()
                .BundleModel
                .FilteredSkuUnits
                .FirstOrDefault(skuUnit => skuUnit.SkuId == "0")?
                .Data as
                    SkuDataAmountModel;

            if (finalRewardCoinsAmountModel != null)
            {
                var playerCoinsAmount = finalRewardCoinsAmountModel.Amount;
                if (collectedAmount > playerCoinsAmount)
                {
                    var personalEffortCoinsAmount = (collectedAmount - playerCoinsAmount).ToCommaSeparatedString();
                    View.ShowPersonalEffortText(personalEffortCoinsAmount);
                }
            }
        }

        /// <summary>
        /// Icons are matched to holders by index, so View.SkuHolders needs at least
        /// skuImages.Length entries.
        /// </summary>
        private void SetFinalSkuImages(AbstractNode[] skuImages)
        {
            for (var index = 0; index < skuImages.Length; index++)
            {
                var skuImage = skuImages[index];
                View.SkuHolders[index].SetSkuItemImage(skuImage);
            }
        }

        /// <summary>
        /// The animated path staggers each holder by FinalSkuAsyncDelayMs times its index. The
        /// static path shows all of them at once, as used when reopening an already-collected
        /// challenge.
        /// </summary>
        private void ShowFinalCollectedSkuImages(bool hasAnimation)
        {
            for (var index = 0; index < _skuImagesCount; index++)
            {
                var skuHolderView = View.SkuHolders[index];
                if (hasAnimation)
                {
                    skuHolderView.ShowWithAnimation(FinalSkuAsyncDelayMs * index);
                }
                else
                {
                    skuHolderView.ShowStatic();
                }
            }
        }

        /// <summary>
        /// InitState runs first because it starts or stops the countdown and sets the central
        /// button. The remaining calls only fill in texts and images.
        /// </summary>
        private void InitView()
        {
            InitState();
            InitHeader();
            InitDescriptionTexts();
            InitClanLogo();
            InitChallengeLogo();
            UpdateFinalRewardLogo();
            InitInfoButton();
        }

        /// <summary>
        /// Active raises OnCtaClicked and then closes the whole popup stack; Completed starts
        /// collecting. Any other state does nothing, and the button is hidden for Expired anyway.
        /// </summary>
        private void OnCentralButtonClicked()
        {
            if (_challengeFullModel.State == ClanChallengeItemState.Active)
            {
                OnCtaClicked();
                View.ClosePopupWithCloseAll();
            }
            else if (_challengeFullModel.State == ClanChallengeItemState.Completed)
            {
                CollectAllRewards();
            }
        }

        /// <summary>
        /// The button fades out before the owner is told, so it cannot be pressed again while
        /// collection is in progress. InitFinalRewardJustCollected brings it back if the collection
        /// did not take effect.
        /// </summary>
        private void CollectAllRewards()
        {
            View.FadeOutCentralButton();
            OnCollectAllRewards();
        }

        private void InitHeader()
        {
            View.SetHeader(GetText("ChallengeArenaHeader"));
        }

        private void InitChallengeLogo()
        {
            View.SetChallengeLogoUrl(GetText("ChallengeIcon"));
            View.SetChallengeIconTextOne(GetText("ChallengeArenaProgressIconLineOne"));
            View.SetChallengeIconTextTwo(GetText("ChallengeArenaProgressIconLineTwo"));
        }

        private void InitClanLogo()
        {
            View.SetClanLogoUrl(_clanLogoModel.MediumLogoUrl);
        }

        private void InitDescriptionTexts()
        {
            View.SetDescriptionOne(GetText("ChallengeArenaTextLineOne"));
            View.SetDescriptionTwo(GetText("ChallengeArenaTextLineTwo"));
            View.SetDescriptionThree(GetText("ChallengeArenaTextLineThree"));
        }

        /// <summary>
        /// States other than these three fall through with no view change, so the screen keeps
        /// whatever a previous state set.
        /// </summary>
        private void InitState()
        {
            switch (_challengeFullModel.State)
            {
                case ClanChallengeItemState.Active:
                    SwitchToActiveState();
                    break;
                case ClanChallengeItemState.Completed:
                    SwitchToCompletedState();
                    break;
                case ClanChallengeItemState.Expired:
                    SwitchToExpiredState();
                    break;
            }
        }

        /// <summary>
        /// Restarts the countdown towards the model's end timestamp; each Tick then redraws the
        /// timer text and Expire raises TimerFinished.
        /// </summary>
        private void SwitchToActiveState()
        {
            View.SetBackgroundUrl(GetText("ChallengeArenaBackgroundActiveUrl"));
            var endDateTimeUtc = _challengeFullModel.EndTimestampMs.ToDateTime();
            _countDownTimer.ResetAndStart(endDateTimeUtc);

            View.TimerStateActive();
            View.ProgressStateActive();
            
            InitActiveCentralButton();
        }

        private void SwitchToCompletedState()
        {
            View.SetBackgroundUrl(GetText("ChallengeArenaBackgroundCompletedUrl"));
            _countDownTimer.Stop();

            View.TimerStateCompleted();
            View.ProgressStateCompleted();

            // The final reward's state is worked out from current progress. Collected shows the
            // static received view, Collectable offers the collect button, and anything else hides
            // the button.
            var rewardState = _challengeFullModel.GetFinalReward().GetState(_challengeFullModel.Progress);
            if (rewardState == ChallengeRewardState.Collected)
            {
                View.HideCentralButton();

                var collectedAmount = InitFinalCollectedCoins();
                InitFinalCoinsPersonalEffort(collectedAmount);
                ShowFinalCollectedSkuImages(hasAnimation: false);
                View.ShowFinalRewardStatic();
                View.SetYourRewardText(View.YourRewardTxtWereAddedText);
            }
            else if (rewardState == ChallengeRewardState.Collectable)
            {
                View.ShowCentralButton();
                View.SetCentralButtonText(View.NameBtnCollectText);
            }
            else
            {
                View.HideCentralButton();
            }
        }

        private void SwitchToExpiredState()
        {
            View.SetBackgroundUrl(GetText("ChallengeArenaBackgroundExpiredUrl"));
            _countDownTimer.Stop();

            View.TimerStateExpired();
            View.ProgressStateExpired();

            View.HideCentralButton();
        }

        /// <summary>
        /// The CTA button appears only when the challenge carries CTA assets; an Empty assets model
        /// hides it.
        /// </summary>
        private void InitActiveCentralButton()
        {
            var challengeCtaAssetsModel = _challengeFullModel.Assets.CtaAssetsModel;
            if (challengeCtaAssetsModel == ChallengeCtaAssetsModel.Empty)
            {
                View.HideCentralButton();
                return;
            }

            View.SetCentralButtonText(challengeCtaAssetsModel.ChallengeCtaButtonName);
            View.ShowCentralButton();
        }

        /// <summary>
        /// The info button is hidden once the final reward is collected or when the estimated coin
        /// value is 0, because OnInfoButtonClicked would show nothing in that case.
        /// </summary>
        private void InitInfoButton()
        {
            var coinsEstimatedFinalRewardValue = GetCoinsEstimatedFinalRewardValue();
            if (_challengeFullModel.IsFinalRewardCollected || coinsEstimatedFinalRewardValue == 0)
            {
                View.HideInfoButton();
                return;
            }
            View.ShowInfoButton();
        }

        /// <summary>
        /// The plural day resolver is built from the view's art on each tick, then passed to the
        /// formatter together with the remaining ticks.
        /// </summary>
        private void UpdateCountDownTimerText(TimeSpan timerSpan)
        {
            IPluralTextResolver daysPluralPattern = View.TimerTextResolver.InitFromArt(View.TimerTextsNode, "plural_day_{0}");
            View.SetTimerText(TimeFormatter.FormatTimeToEnd(timerSpan.Ticks, daysPluralPattern));
        }

        private void OnCloseClicked()
        {
            View.ClosePopupWithCloseClan();
        }

        private void OnBackClicked()
        {
            View.ClosePopup();
        }

        /// <summary>
        /// Every asset text comes from the current model, so after UpdateState texts fetched later
        /// come from the new model.
        /// </summary>
        private string GetText(string assetName)
        {
            return _challengeFullModel.Assets.GetText(assetName);
        }

        /// <summary>
        /// After the final reward is collected, progress and mid rewards are left as they are
        /// rather than redrawn.
        /// </summary>
        private void OnProgressReady()
        {
            if (_challengeFullModel.IsFinalRewardCollected)
            {
                return;
            }
            UpdateProgressBarAndText();
            UpdateMidRewards();
        }

        private void UpdateProgressBarAndText()
        {
            View.UpdateProgressBar(_challengeFullModel.ProgressBarValue);
            // The text shows progress over goal with grouped digits, for example "1,200/5,000".
            View.UpdateProgressText($"{_challengeFullModel.Progress.ToCommaSeparatedString()}/{_challengeFullModel.Goal.ToCommaSeparatedString()}");
        }

        /// <summary>
        /// Existing children are removed while keeping caches, then each presenter's scene is added
        /// once and its collect click is routed to OnCollectMidReward.
        /// </summary>
        private void InitMidRewardsViews()
        {
            View.ExtraRewardHolder.RemoveAllChildren(ComponentRemoveMode.KeepCaches);
            foreach (var midPresenter in _midRewardIconPresenters)
            {
                View.ExtraRewardHolder.AddChild(midPresenter.GetScene);
                midPresenter.CollectRewardClicked += OnCollectMidClicked;
            }
        }

        /// <summary>
        /// Only as many presenters as both arrays allow are updated; extra presenters keep their
        /// last state.
        /// </summary>
        private void UpdateMidRewards()
        {
            var midRewards = _challengeFullModel.GetMidRewards();
            for (var index = 0; index < _midRewardIconPresenters.Length; index++)
            {
                if (midRewards.Length <= index) // we don't need to update more presenters
                {
                    break;
                }
                var currentRewardModel = midRewards[index];
                var midRewardIconPresenter = _midRewardIconPresenters[index];
                // Each reward is placed in proportion to the holder width. With a width of 600 and
                // a goal of 300 there are 2 pixels per unit, so a reward at position 150 lands at
                // X 300.
                var pixelsInOneUnit = (float)View.ExtraRewardHolder.BoundingRect.Width / (float)_challengeFullModel.Goal;
                midRewardIconPresenter.GetScene.TransformModel.PositionX = pixelsInOneUnit * currentRewardModel.ProgressPosition;
                midRewardIconPresenter.Initialize(currentRewardModel, _challengeFullModel.Progress, index);
            }
        }

        private void OnCollectMidClicked(ChallengeRewardModel rewardModel)
        {
            OnCollectMidReward(rewardModel);
        }

        private void UpdateFinalRewardLogo()
        {
            var rewardModel = _challengeFullModel.GetFinalReward();
            if (rewardModel != ChallengeRewardModel.Empty)
            {
                View.SetFinalRewardLogoUrl(rewardModel.CustomIconUrl);
            }
            else
            {
                Log.Error("Can not show final reward because ChallengeRewardModel.Empty");
            }
        }

        /// <summary>
        /// Opens the coins info tooltip: it arms the touch hook, shows SKU holders if there are
        /// any, writes the coin value, disables the button and highlights the progress area.
        /// OnTouchCanceled undoes each of these steps.
        /// </summary>
        private void OnInfoButtonClicked()
        {
            if (_stopToken.IsCancellationRequested)
            {
                Log.Error("Method OnInfoButtonClicked called, but _stopToken.IsCancellationRequested. return.");
                return;
            }
            var coinsEstimatedFinalRewardValue = GetCoinsEstimatedFinalRewardValue();
            // A zero value also covers every failure case in GetCoinsEstimatedFinalRewardValue, so
            // no tooltip opens without a number.
            if (coinsEstimatedFinalRewardValue == 0)
                return;

            _touchHook.Add();
            ShowInfoTooltip(_skuImagesCount);
            View.SetChallengeReward(coinsEstimatedFinalRewardValue.ToCommaSeparatedString());
            View.DisabledInfoButton();
            _highlightingNodesComponent.HighlightNodes(View.ProgressFadeIgnoreObject);
        }

        /// <summary>
        /// When there are SKU images, their holders are shown statically and the extended tooltip
        /// is used; without them, the plain tooltip is used.
        /// </summary>
        private void ShowInfoTooltip(int skuImagesCount)
        {
            if(skuImagesCount > 0)
            {
                for (int i = 0; i < skuImagesCount; i++)
                {
                    View.SkuHolders[i].ShowStatic();
                }
                View.ShowExtraInfoRewardTooltip();
            }
            else
            {
                View.ShowInfoRewardTooltip();
            }
        }

        /// <summary>
        /// Returns the amount of the final reward's unit with SkuId "0", cast to long, which drops
        /// any fractional part. A missing reward, a missing unit or data of another type each log
        /// and return 0.
        /// </summary>
        private long GetCoinsEstimatedFinalRewardValue()
        {
            var rewardModel = _challengeFullModel.GetFinalReward();
            if (rewardModel == ChallengeRewardModel.Empty)
            {
                Log.Error("Can not get final coins reward value, because ChallengeRewardModel.Empty");
                return 0;
            }

            var coinsUnit = rewardModel.GetSkuUnit("0");
            if (coinsUnit == BundleSkuUnitModel.Empty)
            {
                Log.Warn("Can not get final coins reward value, because no coins in reward");
                return 0;
            }

            var dataModel = coinsUnit.Data as SkuDataAmountModel;
            if (dataModel == null)
            {
                Log.Error("Can not get final coins reward value, because data in sku is not CurrencySkuUnitDataModel");
                return 0;
            }
            
            return (long)dataModel.Amount;
        }

        /// <summary>
        /// Reverses OnInfoButtonClicked: it hides the tooltip and all SKU holders, enables the
        /// button again and removes the highlight.
        /// </summary>
        private void OnTouchCanceled()
        {
            View.HideInfoRewardTooltip();
            View.SkuHolders.Each(holder=>holder.Hide());
            View.EnabledInfoButton();
            _highlightingNodesComponent.RemoveHighlight();
        }

        /// <summary>
        /// Undoes the constructor's wiring and stops the timer so no Tick reaches a disposed view.
        /// It also disposes the touch hook and each mid-reward presenter this presenter was handed.
        /// </summary>
        protected override void OnViewDispose()
        {
            base.OnViewDispose();

            View.BackClicked -= OnBackClicked;
            View.CloseClicked -= OnCloseClicked;
            View.CentralButtonClicked -= OnCentralButtonClicked;
            View.InfoButtonClicked -= OnInfoButtonClicked;

            _countDownTimer.Stop();
            _countDownTimer.Tick -= UpdateCountDownTimerText;
            if (_touchHook != null)
            {
                _touchHook.Canceled -= OnTouchCanceled;
                _touchHook.Dispose();
            }

            if (!_midRewardIconPresenters.IsNullOrEmpty())
            {
                foreach (var midPresenter in _midRewardIconPresenters)
                {
                    midPresenter.CollectRewardClicked -= OnCollectMidClicked;
                    midPresenter.DisposeIfNeeded();
                }
            }

            View.ProgressReady -= OnProgressReady;
        }
    }

    /// <summary>
    /// Immutable bundle of the inputs the presenter reads once in its constructor; the SkuIcons
    /// length fixes how many SKU holders the presenter uses.
    /// </summary>
    public class ClanChallengesArenaPresenterParams
    {
        public ChallengeFullModel ChallengeFullModel { get; }
        public ClanLogo ClanLogoModel { get; }
        public ClanChallengesMidRewardIconPresenter[] MidRewardIconPresenters { get; }
        public CancellationToken StopToken { get; }
        public AbstractNode[] SkuIcons { get; }

        public ClanChallengesArenaPresenterParams(
            ChallengeFullModel challengeFullModel,
            ClanLogo clanLogoModel,
            ClanChallengesMidRewardIconPresenter[] midRewardIconPresenters,
            AbstractNode[] skuIcons,
            CancellationToken stopToken)
        {
            ChallengeFullModel = challengeFullModel;
            ClanLogoModel = clanLogoModel;
            MidRewardIconPresenters = midRewardIconPresenters;
            SkuIcons = skuIcons;
            StopToken = stopToken;
        }
    }
}
