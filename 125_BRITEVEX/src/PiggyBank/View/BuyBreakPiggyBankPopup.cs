/*
 * Runs the piggy bank buy/break popup. It fills in coin and price texts and switches the scene's
 * animated nodes by posting named events to their state machines. Callers set it up through
 * setters such as small state, wobble, break mode, promotion or promo code. It reports what the
 * user does through events: the break button raises BuyBreakPiggyBank, the pig raises
 * BreakPiggyBank in break mode and BuyBreakPiggyBank otherwise, and closing goes through TryClose.
 * Flags set by earlier calls (_isSmallState, _moreCoins, _replayMode, _isPopupWithWobble) decide
 * which state events later calls post. When wobble is on, OnShow starts an accelerometer whose
 * shakes play sounds from a pool of players.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using Core.Device;
using Monosyne;
using Monosyne.Audio;
using Core.Device.Sensors;
using Monosyne.Actions;
using Monosyne.AudioPlayers;
using Monosyne.Content;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Threading;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.PiggyBank.API.Model;
using BRITEVEX.PiggyBank.TextProvider;
using BRITEVEX.PiggyBank.View.Utils;
using BRITEVEX.Shared.PerksPlus.View;
using BRITEVEX.TextResources;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Utils;

namespace BRITEVEX.PiggyBank.View
{
    [SceneResource("Popups/PiggyBank/scenePiggyMoneyBox@.object", ScreenConstructor.New)]
    public class BuyBreakPiggyBankPopup : PopupV3<Unit>, IPerksPlusView, IBuyBreakPiggyBankPopup
    {
        /// <summary>
        /// Appended to the gems price format in SetAmountAndCost, so constWithSign is also written
        /// right after an ampersand, on top of wherever the resource format places {0}.
        /// </summary>
        private const string SecondCurrencySymbolKey = "&{0}";
        /// <summary>
        /// Length of both count-up animations that move the coin text from Balance to
        /// PromotionBalance.
        /// </summary>
        private const float PiggyAmountAnimationDurationMs = 1000f;
        /// <summary>
        /// Used both as the event posted to _pig and as the state id looked up in IncreaseAnimation
        /// to read its duration, so the scene's event and state must share this name.
        /// </summary>
        private const string IncreasingStateName = "animIncreasing";
        /// <summary>
        /// Event name the stamp node must raise for SetSlotoClubPromotion's filter to start the
        /// coin count-up.
        /// </summary>
        private const string SlotoClubAnimationFinishedEventName = "UpdateReward";

        /// <summary>
        /// Used only in OnShow, and only when WithWobble was called first.
        /// </summary>
        private readonly IAccelerometerFactory _accelerometerFactory;
        private readonly IVibrator _vibrator;
        private readonly TouchHook _touchHook;
        /// <summary>
        /// Pool of players that share one shake clip; OnShake plays them in turn.
        /// </summary>
        private readonly SoundPlayer[] _shakeSoundEffectInstances;
        /// <summary>
        /// Shared animator for the stamp-triggered count-up; UpdateCoinsAmount makes its own
        /// animator instead.
        /// </summary>
        private readonly Animator _coinsAnimator;

        /// <summary>
        /// Index into _shakeSoundEffectInstances of the player the next shake uses; it wraps with
        /// the modulo in OnShake.
        /// </summary>
        private int _nextShakeSoundIndex;
        /// <summary>
        /// When true, the break button is disabled and clicking the pig raises BreakPiggyBank
        /// instead of BuyBreakPiggyBank.
        /// </summary>
        private bool _breakMode;
        /// <summary>
        /// Once set by SetReplayMode it is never cleared here, and Hide becomes a no-op from then
        /// on.
        /// </summary>
        private bool _replayMode;
        /// <summary>
        /// Null until OnShow awaits the factory, and only assigned when _isPopupWithWobble is true.
        /// HideWobble dereferences it, so wobble hiding relies on OnShow having finished that
        /// await.
        /// </summary>
        private IAccelerometer _accelerometer;
        private ShakeDetector _shakeDetector;
        /// <summary>
        /// Chooses between the small and the big pig layouts in DefaultPig, Hide,
        /// SetupPromotionView and Increase. Only SetSmallState sets it.
        /// </summary>
        private bool _isSmallState;
        private bool _isPopupWithWobble;
        /// <summary>
        /// Set by SetupPromotionView. It makes DefaultPig and PrepareIncreaseAnimation use the
        /// "more coins" variants of the PigRoot states.
        /// </summary>
        private bool _moreCoins;
        /// <summary>
        /// Checked by TryClose, so the close button and the back button are both ignored while
        /// Increase is animating.
        /// </summary>
        private bool _canClose;
        /// <summary>
        /// When false, OnShake returns before marshalling, so shakes are still detected but play
        /// nothing.
        /// </summary>
        private bool _soundEnabled = true;

        /// <summary>
        /// Exposes the inner ExtraBenefitsBox node found in InitializeComponents, not its outer
        /// container, so callers can put content into it.
        /// </summary>
        public ContainerNode ExtraBenefitsContainer => _extraBenefitsBox;
        public PopupV3<Unit> Popup => this;

        public bool IsDynamicBackgroundSupported => false;

        /// <summary>
        /// Every scene node the body touches (_closeBtn, _breakBtn, _pigBtn,
        /// _promotionIndicationBtn and the text nodes in SetTexts) must already be set by
        /// InitializeComponents, or the subscriptions throw.
        /// </summary>
        public BuyBreakPiggyBankPopup(
            ContainerNode rootSceneObject,
            IAccelerometerFactory accelerometerFactory,
            IVibrator vibrator,
            TouchHook.Factory touchHookFactory,
            IHierarchicContentManager contentManager,
            IPiggyBankPopupTextProvider piggyBankPopupTextProvider) : base(rootSceneObject, contentManager)
        {
            _accelerometerFactory = accelerometerFactory;
            _vibrator = vibrator;

            _closeBtn.Clicked += TryClose;
            // The lambda reads the event's delegate at click time. Handlers added after
            // construction are therefore still called; subscribing the event's current value
            // directly would freeze the list as it was here.
            _breakBtn.Clicked += () => BuyBreakPiggyBank();
            _pigBtn.Clicked += OnPigClicked;
            _promotionIndicationBtn.Clicked += () => PerksPlusButtonClicked();
            _coinsAnimator = new Animator(FramePulse);

            // The clip is loaded once and shared by all five players created below.
            SoundResource clipSoundResource = ContentManager.Load<SoundResource>("pig - shake 1.ogg");

            _shakeSoundEffectInstances = new SoundPlayer[5];

            for (var i = 0; i < _shakeSoundEffectInstances.Length; i++)
            {
                // Each player gets the game thread environment; OnShake also marshals to that
                // thread before calling Play.
                _shakeSoundEffectInstances[i] = new SoundPlayer(Game.AudioSupport, Game.Platform.GameThreadEnvironment)
                                                {
                                                    SoundResource = clipSoundResource
                                                };
            }

            _touchHook = touchHookFactory(nameof(BuyBreakPiggyBankPopup));
            // The popup can be closed until Increase sets this to false.
            _canClose = true;

            SetTexts(piggyBankPopupTextProvider);
        }

        /// <summary>
        /// Each event starts with a no-op handler, so it can be raised with no subscribers and no
        /// null check.
        /// </summary>
        public event Action BuyBreakPiggyBank = () => { };
        public event Action BreakPiggyBank = () => { };
        public event Action Shown = () => { };
        public event Action InfoButtonClicked = () => { };
        public event Action PerksPlusButtonClicked = () => { };

        public void EnableInfoBtn()
        {
        }

        /// <summary>
        /// Shows piggyModel.TotalCoins and the price in one of two layouts. The gems path switches
        /// the button's text fields to the gems state and writes txt_breakForGems; the dollar path
        /// switches to the dollar state and writes CoinTxt. Both format with the invariant culture.
        /// canBePurchaseWithSlotoBucks is not read.
        /// </summary>
        public void SetAmountAndCost(TwoPiggiesModel piggyModel, string constWithSign, bool isBuyingWithGems = false, bool canBePurchaseWithSlotoBucks = false)
        {
            var amount = piggyModel.TotalCoins;

            if (isBuyingWithGems)
            {
                TextFields_ForGems();
                _pigCoin.TextLineRenderer.Text = amount.ToCommaSeparatedString();
                _txt_breakForGems.TextLineRenderer.Text = string.Format(
                CultureInfo.InvariantCulture,
                AppResources.Popups_scenePiggyMoneyBox_PriceFormat_forGems + SecondCurrencySymbolKey,
                constWithSign);
            }
            else
            {
                TextFields_ForDollar();
                _pigCoin.TextLineRenderer.Text = amount.ToCommaSeparatedString();
                // The dollar format gets constWithSign as {0} and an empty string as {1}.
                _coinTxt.TextLineRenderer.Text = string.Format(
                CultureInfo.InvariantCulture,
                AppResources.Popups_scenePiggyMoneyBox_PriceFormat,
                constWithSign,
                string.Empty);
            }
        }

        /// <summary>
        /// Must be called before OnShow, because only OnShow reads _isPopupWithWobble to start
        /// shake detection.
        /// </summary>
        public void WithWobble()
        {
            _isPopupWithWobble = true;
        }

        /// <summary>
        /// Disabling the break button in break mode leaves the pig button as the way to raise
        /// BreakPiggyBank (see OnPigClicked).
        /// </summary>
        public void SetBreakMode(bool breakMode)
        {
            _breakMode = breakMode;
            _breakBtn.Disabled = _breakMode;
        }

        /// <summary>
        /// Puts the pig root and the universe into their empty states and starts the instruction
        /// text animation. _replayMode keeps a later Hide from undoing this.
        /// </summary>
        public void SetReplayMode()
        {
            _replayMode = true;

            PigRoot_Empty();
            Universe_Empty();
            InstrTxt_Anim();

            // HideWobble reads _accelerometer, which exists only after OnShow's await, so this
            // call is only valid once the popup has been shown.
            if (_isPopupWithWobble)
            {
                HideWobble();
            }
        }

        public void SetSoundMode(bool enabled)
        {
            _soundEnabled = enabled;
        }

        public void Vibrate()
        {
            // Fixed one-second vibration; Dispose cancels any vibration still running.
            _vibrator.Vibrate(TimeSpan.FromSeconds(1));
        }

        /// <summary>
        /// When wobble is on, AlignText and the Shown event run only after the accelerometer
        /// factory's task completes. Without wobble they run right away.
        /// </summary>
        public override async void OnShow()
        {
            if (_isPopupWithWobble)
            {
                _accelerometer = await _accelerometerFactory.Create();
                StartShakeDetecting();
            }

            AlignText();

            Shown();
        }

        /// <summary>
        /// In the small layout, picks the "more coins" pig-root variant when a promotion view was
        /// set up earlier. It then shows the intro text, the benefits text and the break button.
        /// The big layout only resets the pig itself.
        /// </summary>
        public void DefaultPig()
        {
            if (_isSmallState)
            {
                Pig_PigSmallPhase1();

                if (_moreCoins)
                {
                    PigRoot_DefaultMoreCoinsSmall();
                    InstrTxt_ShowMoreCoins();
                }
                else
                {
                    PigRoot_DefaultSmall();
                }

                InstrTxt_ShowBreakItNowIntro();

                ShowBenefitsInfo();
                BreakBtn_Up();
            }
            else
            {
                Pig_Default();
            }
        }

        /// <summary>
        /// Posts three events in order to the pig root and the pig. The last event leaves the root
        /// in the more-coins big-button state whether or not a promotion is active.
        /// </summary>
        public void SetSmallState()
        {
            _isSmallState = true;
            PigRoot_DefaultSmall();
            Pig_PigSmallPhase1();
            PigRoot_DefaultMoreCoinsBigButton();
        }

        public void ShowPerksPlusIndication()
        {
            CYPpromotionIndication_ShowCYPpromotionIndication();
        }

        public void HidePerksPlusIndication()
        {
            CYPpromotionIndication_HideCYPpromotionIndication();
        }

        public void HideExtraBenefitsBox()
        {
            ExtraBenefitsBoxContainer_HideExtraBenefitsBox();
        }

        /// <summary>
        /// Hides the pig root in the layout that matches _isSmallState, then the break button and
        /// the texts. In replay mode it does nothing, so the empty state set by SetReplayMode
        /// stays.
        /// </summary>
        public void Hide()
        {
            if (_replayMode)
            {
                return;
            }

            if (_isSmallState)
            {
                PigRoot_HideSmall();
            }
            else
            {
                PigRoot_Hide();
            }

            BreakBtn_Hideup();
            InstrTxt_HideDefault();
            PigRoot_HideTxt();

            if (_isPopupWithWobble)
            {
                HideWobble();
            }
        }

        /// <summary>
        /// Writes the same formatted percentage to the front and back text nodes, then shows the
        /// sale badge.
        /// </summary>
        public void SetMoreCoinsPercentage(double coinsPercentage)
        {
            var percentageString = string.Format(AppResources.PiggyPromocodePercent, coinsPercentage.ToCommaSeparatedString());
            _percentageTxt.TextLineRenderer.Text = percentageString;
            _percentageTxtBack.TextLineRenderer.Text = percentageString;

            BadgeContainer_SaleBadgeShow();
        }

        /// <summary>
        /// Only the default piggy's model is used. The coin text shows PromotionBalance and the
        /// "was" text shows Balance.
        /// </summary>
        public void SetPromotionBalance(TwoPiggiesModel model)
        {
            var piggyModel = model.GetModel(PiggyType.Default);
            _pigCoin.TextLineRenderer.Text = piggyModel.PromotionBalance.ToCommaSeparatedString();
            SetupPromotionView(piggyModel.Balance);
        }

        /// <summary>
        /// Each call adds another event filter to the stamp node. Calling it twice makes one
        /// "UpdateReward" event start the count-up twice. The balances are captured when the filter
        /// is added.
        /// </summary>
        public void SetSlotoClubPromotion(double clubPercentage, string label, TwoPiggiesModel piggyModels)
        {
            var piggyModel = piggyModels.GetModel(PiggyType.Default);

            _pigSlotoClub.EventFilters.Add(new EventFilterByEventName(
                SlotoClubAnimationFinishedEventName,
                () => OnSlotoClubAnimationFinished(piggyModel.Balance, piggyModel.PromotionBalance)));

            _pigCoin.TextLineRenderer.Text = piggyModel.Balance.ToCommaSeparatedString();
            // Builds the label from clubPercentage; for example, 15 gives "+15%", with the number
            // formatted by ToCommaSeparatedString.
            _txtPercent.TextLineRenderer.Text = "+" + clubPercentage.ToCommaSeparatedString() + "%";
            _txtClub.TextLineRenderer.Text = label;

            PigSlotoClub_BonusStamp();
            CoinsTxt_Anim();
        }

        /// <summary>
        /// Starts with the coin text at Balance and sets up the "was" row. It plays the badge
        /// animation and counts the coins up to PromotionBalance only after the awaited badge event
        /// completes.
        /// </summary>
        public async Task ShowPromocodeStateWithAnimation(TwoPiggiesModel piggyModels, CancellationToken cancellationToken)
        {
            var mainPiggyModel = piggyModels.GetModel(PiggyType.Default);

            SetPromocodeData(mainPiggyModel.PromoCodeMultiplier);

            _pigCoin.TextLineRenderer.Text = mainPiggyModel.Balance.ToCommaSeparatedString();
            SetupPromotionView(mainPiggyModel.Balance);

            WasContainer_WasAnimShow();
            BadgeContainer_CouponApplitedShow();

            await _badgeContainer.PostStateMachineEventAsync("CouponApplitedShow", cancellationToken);
            // If cancelled while the badge is animating, the count-up is skipped and the coin text
            // stays at Balance.
            if (!cancellationToken.IsCancellationRequested)
            {
                UpdateCoinsAmount(mainPiggyModel.Balance, mainPiggyModel.PromotionBalance);
            }
        }

        /// <summary>
        /// Does nothing outside the small layout. While the animation runs, the close, break and
        /// pig buttons are locked. They are unlocked only after IncreaseAnimation's task completes.
        /// </summary>
        public async Task Increase()
        {
            if (!_isSmallState)
            {
                return;
            }

            SetButtonsVisibility(true);

            PrepareIncreaseAnimation();
            await IncreaseAnimation();

            SetButtonsVisibility(false);
        }

        public void SetBackground(Stream bgStream)
        {
            bgStream.DisposeIfNotNull();
        }

        /// <summary>
        /// Hides the small pig root in the variant that matches _moreCoins, along with the break
        /// button, wobble and texts, before the pig grows.
        /// </summary>
        private void PrepareIncreaseAnimation()
        {
            if (_moreCoins)
            {
                PigRoot_DefaultMoreCoinsSmallHide();
            }
            else
            {
                PigRoot_HideSmall();
            }

            BreakBtn_Hideup();

            if (_isPopupWithWobble)
            {
                HideWobble();
            }

            InstrTxt_HideBreakItNow();
            PigRoot_HideTxt();
        }

        /// <summary>
        /// The increasing event is posted only once the pig is in PigSmallPhase2. If the pig is not
        /// there yet, a one-shot handler on that state's enter action waits for it to finish, posts
        /// the event on the game thread and completes the task. After posting, the method waits the
        /// increasing state's enter duration on the frame pulse.
        /// </summary>
        private async Task IncreaseAnimation()
        {
            var pigSmallPhase2State = _pig.StateMachine.FindStateById("PigSmallPhase2");
            var animationComplete = new TaskCompletionSource<Unit>();

            if (pigSmallPhase2State.Status != StateStatus.Currently)
            {
                Action handler = null;

                handler = () =>
                {
                    // The handler removes itself first, so entering the state again later does not
                    // post the event a second time or call SetResult twice.
                    pigSmallPhase2State.EnterAction.Done -= handler;

                    Game.MarshalAsync(() =>
                    {
                        _pig.PostStateMachineEvent(IncreasingStateName);
                        animationComplete.SetResult(Unit.Nothing);
                    });
                };

                pigSmallPhase2State.EnterAction.Done += handler;

                // Stays pending until PigSmallPhase2's enter action reports Done.
                await animationComplete.Task;
            }
            else
            {
                _pig.PostStateMachineEvent(IncreasingStateName);
            }

            // Measured in frame-pulse time from the scene's animInCreasing enter action, so a
            // longer animation in the scene lengthens the wait.
            await GameTimer.Wait(
                (int)_pig.StateMachine.FindStateById(IncreasingStateName).EnterAction.DurationInMilliseconds,
                FramePulse);
        }

        /// <summary>
        /// Passing true locks the popup: TryClose does nothing, the close button is hidden, and the
        /// break and pig buttons are disabled. Passing false reverses all four.
        /// </summary>
        private void SetButtonsVisibility(bool isAnimatingNow)
        {
            _canClose = !isAnimatingNow;
            _closeBtn.Visible = !isAnimatingNow;
            _breakBtn.Disabled = isAnimatingNow;
            _pigBtn.Disabled = isAnimatingNow;
        }

        /// <summary>
        /// Unlike the animated variant, it writes PromotionBalance straight into the coin text and
        /// uses the static badge state.
        /// </summary>
        public void ShowPromocodeStateWithoutAnimation(TwoPiggiesModel piggyModels)
        {
            var mainPiggyModel = piggyModels.GetModel(PiggyType.Default);
            SetPromocodeData(mainPiggyModel.PromoCodeMultiplier);

            _pigCoin.TextLineRenderer.Text = mainPiggyModel.PromotionBalance.ToCommaSeparatedString();
            SetupPromotionView(mainPiggyModel.Balance);
            BadgeContainer_CouponApplitedStaticShow();
        }

        public void PiggyAnimate()
        {
            Pig_Anim1();
        }

        public void ShowBreakItNowIntro()
        {
            InstrTxt_ShowBreakItNow();
        }

        /// <summary>
        /// Shows the status text and then makes the pig root show its text area.
        /// </summary>
        public void UpdateWaitingText()
        {
            Txt_SrStatus();
            PigRoot_SchowTxt();
        }

        /// <summary>
        /// Runs once, guarded by IsDisposed. Managed cleanup cancels vibration, detaches the shake
        /// handler and accelerometer readings, stops and disposes the accelerometer, and disposes
        /// the sound players and touch hook before the base dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            if (disposing)
            {
                _vibrator.Cancel();

                var shakeDetector = _shakeDetector;
                if (shakeDetector != null)
                {
                    shakeDetector.Shake -= OnShake;
                }

                var accelerometer = _accelerometer;
                if (accelerometer != null)
                {
                    // The reading handler is removed only when a detector exists.
                    // StartShakeDetecting creates one only when the accelerometer is supported.
                    if (shakeDetector != null)
                    {
                        accelerometer.CurrentValueChanged -= _shakeDetector.ProcessReading;
                    }
                    accelerometer.Stop();
                    accelerometer.Dispose();
                }

                foreach (var shakeSoundEffectInstance in _shakeSoundEffectInstances)
                {
                    shakeSoundEffectInstance.Dispose();
                }

                _touchHook.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Goes through TryClose, so the back button is ignored while Increase has the popup
        /// locked.
        /// </summary>
        protected override void OnBackButton()
        {
            TryClose();
        }

        /// <summary>
        /// Virtual so derived popups can show other benefit content. DefaultPig calls it only in
        /// the small layout.
        /// </summary>
        protected virtual void ShowBenefitsInfo()
        {
            PigRoot_SchowTxt();
            Txt_ShowMore();
        }

        /// <summary>
        /// The top and bottom nodes of each title get the same text.
        /// </summary>
        private void SetTexts(IPiggyBankPopupTextProvider textProvider)
        {
            _txtBreakBalanceBottom.TextLineRenderer.Text = textProvider.GetDefaultTitleText();
            _txtBreakBalanceTop.TextLineRenderer.Text = textProvider.GetDefaultTitleText();
            _txtKeepBreakBottom.TextLineRenderer.Text = textProvider.GetBreakingProcessTitleText();
            _txtKeepBreakTop.TextLineRenderer.Text = textProvider.GetBreakingProcessTitleText();
        }

        private void HideWobble()
        {
            // If the accelerometer is not supported, the wobble node's state is left as it is.
            if (_accelerometer.IsSupported)
            {
                Wobble_HideWobble();
            }
        }

        /// <summary>
        /// On devices without accelerometer support, no detector is created and _shakeDetector
        /// stays null. Dispose checks for that.
        /// </summary>
        private void StartShakeDetecting()
        {
            if (_accelerometer.IsSupported)
            {
                _shakeDetector = new ShakeDetector(300);
                _shakeDetector.Shake += OnShake;
                _accelerometer.CurrentValueChanged += _shakeDetector.ProcessReading;
                _accelerometer.Start();
            }
        }

        private void OnPigClicked()
        {
            if (_breakMode)
            {
                BreakPiggyBank();
                return;
            }

            BuyBreakPiggyBank();
        }

        /// <summary>
        /// The index is read and advanced inside the marshalled action, so the round robin updates
        /// on the game thread. With five players, index 4 plays and then wraps to (4+1)%5 = 0.
        /// </summary>
        private void OnShake()
        {
            if (!_soundEnabled)
                return;

            _pigRoot.Game.Platform.GameThreadEnvironment.Marshal(() =>
            {
                _shakeSoundEffectInstances[_nextShakeSoundIndex].Play();
                _nextShakeSoundIndex = (_nextShakeSoundIndex + 1) % _shakeSoundEffectInstances.Length;
            });
        }

        /// <summary>
        /// Writes the same formatted multiplier to the main and overlay text nodes of the coupon
        /// badge.
        /// </summary>
        private void SetPromocodeData(double promocodeMultiplier)
        {
            var percentageString = string.Format(AppResources.PiggyPromocodePercent, promocodeMultiplier.ToCommaSeparatedString());
            _persentTxt.TextLineRenderer.Text = percentageString;
            _persentTxtOverlay.TextLineRenderer.Text = percentageString;
        }

        /// <summary>
        /// Marks the popup as showing more coins (_moreCoins), which later DefaultPig and
        /// PrepareIncreaseAnimation calls rely on. It writes the old balance into the "was" text
        /// and picks the small or big more-coins layout, showing the more-coins instruction only in
        /// the big one.
        /// </summary>
        private void SetupPromotionView(double balance)
        {
            _moreCoins = true;
            _wasValueTxt.TextLineRenderer.Text = balance.ToCommaSeparatedString();

            if (_isSmallState)
            {
                PigRoot_DefaultMoreCoinsSmall();
            }
            else
            {
                PigRoot_DefaultMoreCoinsBig();
                InstrTxt_ShowMoreCoins();
            }

            PigRoot_DefaultMoreCoinsBigButton();
        }

        /// <summary>
        /// Lays out the "was" row around the piggy's center. The text width is its bounds times the
        /// horizontal stretch scale. The row width is the "was" sprite plus that text. The sprite,
        /// text and line are moved together so the sprite's position lands at center.x minus half
        /// the row width. The line is scaled to span the text.
        /// </summary>
        private void AlignText()
        {
            var stretchMode = _wasValueTxt.TextRenderer.StretchMode;
            var stretchDirection = _wasValueTxt.TextRenderer.StretchDirection;
            SizeF rendererSize = new SizeF(_wasValueTxt.TextRenderer.Size);
            SizeF textBounds = _wasValueTxt.TextRenderer.TextBounds;

            var textScale = Monosyne.Renderers.Stretch.CalculateScale(
                stretchMode,
                stretchDirection,
                ref rendererSize,
                ref textBounds);

            // Example: bounds 100 wide at scale 0.5 give textSizeX 50. With a 40-wide sprite,
            // width is 90.
            var textSizeX = _wasValueTxt.TextRenderer.TextBounds.Width * textScale.X;

            var width = _wasObject.SpriteRenderer.Size.Width + textSizeX;

            // Example: sprite at x 10 and center at x 0 with width 90 give offset 10 - (0 - 45) =
            // 55. Subtracting it moves the sprite to x -45.
            var offset = new Vector2D(
                _wasObject.TransformModel.Position.X - (_centerOfPiggy.TransformModel.Position.X - width / 2),
                0);

            // Example: text 50 wide over a 25-wide line sprite gives scale 2, so the line matches
            // the text width.
            var tlineScale = textSizeX / _wasLine.SpriteRenderer.Size.Width;

            _wasLine.TransformModel.Scale = new Vector2D(tlineScale, _wasLine.TransformModel.Scale.Y);
            _wasObject.TransformModel.Position -= offset;
            _wasValueTxt.TransformModel.Position -= offset;
            _wasLine.TransformModel.Position -= offset;
        }

        /// <summary>
        /// Counts the coin text from balance to promotionBalance with linear interpolation over
        /// PiggyAmountAnimationDurationMs. Example: 1000 to 1500 reads about 1250 halfway through.
        /// A fresh animator is made per call.
        /// </summary>
        private void UpdateCoinsAmount(double balance, double promotionBalance)
        {
            var animator = new Animator(FramePulse);

            animator.Interpolation(
                PiggyAmountAnimationDurationMs,
                balance,
                promotionBalance,
                r => _pigCoin.TextLineRenderer.Text = r.ToCommaSeparatedString(),
                MathHelper.LinearInterpolation);
        }

        /// <summary>
        /// Runs when the stamp node raises its finish event. It uses the shared _coinsAnimator and
        /// wraps each value in the ExternalSignTemplate format.
        /// </summary>
        private void OnSlotoClubAnimationFinished(double piggyBalance, double piggyPromotionBalance)
        {
            _coinsAnimator.Interpolation(PiggyAmountAnimationDurationMs,
                piggyBalance,
                piggyPromotionBalance,
                (balance) => SetPiggyCoinsAmount(string.Format(AppResources.ExternalSignTemplate, balance.ToCommaSeparatedString())),
                MathHelper.LinearInterpolation);
        }

        private void SetPiggyCoinsAmount(string amount)
        {
            // Writes through TextRenderer, while the other coin updates write through
            // TextLineRenderer.
            _pigCoin.TextRenderer.Text = amount;
        }

        /// <summary>
        /// The only close path here, used by both the close button and the back button. It closes
        /// with Unit.Nothing only when _canClose allows it.
        /// </summary>
        private void TryClose()
        {
            if (_canClose)
            {
                DoClose(Unit.Nothing);
            }
        }

        /// <summary>
        /// Each helper below posts one named event to one scene node's state machine. The strings
        /// must match the event names defined in the scene resource, or nothing changes.
        /// </summary>
        public void PigRoot_Default() { _pigRoot.PostStateMachineEvent("default"); }
        public void PigRoot_Hide() { _pigRoot.PostStateMachineEvent("hide"); }
        public void PigRoot_Schow() { _pigRoot.PostStateMachineEvent("schow"); }
        public void PigRoot_DefaultSmall() { _pigRoot.PostStateMachineEvent("defaultSmall"); }
        public void PigRoot_DefaultMoreCoinsBig() { _pigRoot.PostStateMachineEvent("defaultMoreCoinsBig"); }
        public void PigRoot_DefaultMoreCoinsSmall() { _pigRoot.PostStateMachineEvent("defaultMoreCoinsSmall"); }
        public void PigRoot_HideSmall() { _pigRoot.PostStateMachineEvent("hideSmall"); }
        public void PigRoot_DefaultMoreCoinsSmallHide() { _pigRoot.PostStateMachineEvent("defaultMoreCoinsSmallHide"); }
        public void PigRoot_Empty() { _pigRoot.PostStateMachineEvent("empty"); }
        public void PigRoot_ShowGemsBalance() { _pigRoot.PostStateMachineEvent("showGemsBalance"); }
        public void PigRoot_SchowTxt() { _pigRoot.PostStateMachineEvent("schow_txt"); }
        public void PigRoot_HideTxt() { _pigRoot.PostStateMachineEvent("hide_txt"); }
        public void PigRoot_DefaultButton() { _pigRoot.PostStateMachineEvent("defaultButton"); }
        public void PigRoot_DefaultMoreCoinsBigButton() { _pigRoot.PostStateMachineEvent("defaultMoreCoinsBigButton"); }
        public void Universe_Default() { _universe.PostStateMachineEvent("default"); }
        public void Universe_Hide() { _universe.PostStateMachineEvent("hide"); }
        public void Universe_HideSmall() { _universe.PostStateMachineEvent("hideSmall"); }
        public void Universe_Empty() { _universe.PostStateMachineEvent("empty"); }
        public void Pig_Default() { _pig.PostStateMachineEvent("default"); }
        public void Pig_Anim1() { _pig.PostStateMachineEvent("anim1"); }
        public void Pig_Anim2() { _pig.PostStateMachineEvent("anim2"); }
        public void Pig_Anim3() { _pig.PostStateMachineEvent("anim3"); }
        public void Pig_Flying() { _pig.PostStateMachineEvent("flying"); }
        public void Pig_Anim1st() { _pig.PostStateMachineEvent("anim1st"); }
        public void Pig_Anim2st() { _pig.PostStateMachineEvent("anim2st"); }
        public void Pig_Anim3st() { _pig.PostStateMachineEvent("anim3st"); }
        public void Pig_Flyingst() { _pig.PostStateMachineEvent("flyingst"); }
        public void Pig_DefaultNew() { _pig.PostStateMachineEvent("defaultNew"); }
        public void Pig_AnimIncreasing() { _pig.PostStateMachineEvent(IncreasingStateName); }
        public void Pig_PigSmallPhase1() { _pig.PostStateMachineEvent("PigSmallPhase1"); }
        public void Pig_PigSmallPhase2() { _pig.PostStateMachineEvent("PigSmallPhase2"); }
        public void Pig_PigSmallPhase3() { _pig.PostStateMachineEvent("PigSmallPhase3"); }
        public void CloseBtn_NoSoundHover() { _closeBtn.PostStateMachineEvent("noSoundHover"); }
        public void CloseBtn_YesSoundHover() { _closeBtn.PostStateMachineEvent("yesSoundHover"); }
        public void CloseBtn_Up() { _closeBtn.PostStateMachineEvent("up"); }
        public void CloseBtn_HideBtn() { _closeBtn.PostStateMachineEvent("hide_btn"); }
        public void PigBtn_Up() { _pigBtn.PostStateMachineEvent("up"); }
        public void BreakBtn_NoSoundHover() { _breakBtn.PostStateMachineEvent("noSoundHover"); }
        public void BreakBtn_YesSoundHover() { _breakBtn.PostStateMachineEvent("yesSoundHover"); }
        public void BreakBtn_Up() { _breakBtn.PostStateMachineEvent("up"); }
        public void BreakBtn_Hideup() { _breakBtn.PostStateMachineEvent("hideup"); }
        public void TextFields_ForDollar() { _textFields.PostStateMachineEvent("forDollar"); }
        public void TextFields_ForGems() { _textFields.PostStateMachineEvent("forGems"); }
        public void InstrTxt_Default() { _instrTxt.PostStateMachineEvent("default"); }
        public void InstrTxt_HideDefault() { _instrTxt.PostStateMachineEvent("hideDefault"); }
        public void InstrTxt_Anim() { _instrTxt.PostStateMachineEvent("anim"); }
        public void InstrTxt_HideStatic() { _instrTxt.PostStateMachineEvent("hideStatic"); }
        public void InstrTxt_ShowBreakItNowIntro() { _instrTxt.PostStateMachineEvent("ShowBreakItNowIntro"); }
        public void InstrTxt_ShowBreakItNow() { _instrTxt.PostStateMachineEvent("ShowBreakItNow"); }
        public void InstrTxt_ShowMoreCoins() { _instrTxt.PostStateMachineEvent("ShowMoreCoins"); }
        public void InstrTxt_HideBreakItNow() { _instrTxt.PostStateMachineEvent("HideBreakItNow"); }
        public void InstrTxt_GetDiceRolls() { _instrTxt.PostStateMachineEvent("GetDiceRolls"); }
        public void Rolls_Roll() { _rolls.PostStateMachineEvent("roll"); }
        public void Rolls_Rolls() { _rolls.PostStateMachineEvent("rolls"); }
        public void Txt_Hide() { _txt.PostStateMachineEvent("hide"); }
        public void Txt_Default() { _txt.PostStateMachineEvent("default"); }
        public void Txt_SrStatusOld() { _txt.PostStateMachineEvent("SrStatusOld"); }
        public void Txt_ShowTrs() { _txt.PostStateMachineEvent("ShowTrs"); }
        public void Txt_ShowMore() { _txt.PostStateMachineEvent("ShowMore"); }
        public void Txt_SrStatus() { _txt.PostStateMachineEvent("SrStatus"); }
        public void TellMeBtn_NoSoundHover() { _tellMeBtn.PostStateMachineEvent("noSoundHover"); }
        public void TellMeBtn_YesSoundHover() { _tellMeBtn.PostStateMachineEvent("yesSoundHover"); }
        public void TellMeBtn_Up() { _tellMeBtn.PostStateMachineEvent("up"); }
        public void IndicationNew_Default() { _indicationNew.PostStateMachineEvent("default"); }
        public void IndicationNew_ShowNew() { _indicationNew.PostStateMachineEvent("showNew"); }
        public void CoinsTxt_Static() { _coinsTxt.PostStateMachineEvent("static"); }
        public void CoinsTxt_Anim() { _coinsTxt.PostStateMachineEvent("anim"); }
        public void WasContainer_WasStaticShow() { _wasContainer.PostStateMachineEvent("WasStaticShow"); }
        public void WasContainer_WasAnimShow() { _wasContainer.PostStateMachineEvent("WasAnimShow"); }
        public void BadgeContainer_Hide() { _badgeContainer.PostStateMachineEvent("hide"); }
        public void BadgeContainer_SaleBadgeShow() { _badgeContainer.PostStateMachineEvent("SaleBadgeShow"); }
        public void BadgeContainer_CouponApplitedShow() { _badgeContainer.PostStateMachineEvent("CouponApplitedShow"); }
        public void BadgeContainer_CouponApplitedStaticShow() { _badgeContainer.PostStateMachineEvent("CouponApplitedStaticShow"); }
        public void PigSlotoClub_DefaultBonusStamp() { _pigSlotoClub.PostStateMachineEvent("defaultBonusStamp"); }
        public void PigSlotoClub_BonusStamp() { _pigSlotoClub.PostStateMachineEvent("BonusStamp"); }
        public void Arm_Default() { _arm.PostStateMachineEvent("default"); }
        public void Arm_Anim() { _arm.PostStateMachineEvent("anim"); }
        public void Wobble_Default() { _wobble.PostStateMachineEvent("default"); }
        public void Wobble_SchowWobble() { _wobble.PostStateMachineEvent("schow_wobble"); }
        public void Wobble_HideWobble() { _wobble.PostStateMachineEvent("hide_wobble"); }
        public void CYPpromotionIndication_HideCYPpromotionIndication() { _cYPpromotionIndication.PostStateMachineEvent("HideCYPpromotionIndication"); }
        public void CYPpromotionIndication_ShowCYPpromotionIndication() { _cYPpromotionIndication.PostStateMachineEvent("ShowCYPpromotionIndication"); }
        public void PromotionIndicationBtn_NoSoundHover() { _promotionIndicationBtn.PostStateMachineEvent("noSoundHover"); }
        public void PromotionIndicationBtn_YesSoundHover() { _promotionIndicationBtn.PostStateMachineEvent("yesSoundHover"); }
        public void PromotionIndicationBtn_Up() { _promotionIndicationBtn.PostStateMachineEvent("up"); }
        public void PromotionIndicationBtn_HideBtn() { _promotionIndicationBtn.PostStateMachineEvent("hide_btn"); }
        public void ExtraBenefitsBoxContainer_ShowExtraBenefitsBox() { _extraBenefitsBoxContainer.PostStateMachineEvent("ShowExtraBenefitsBox"); }
        public void ExtraBenefitsBoxContainer_HideExtraBenefitsBox() { _extraBenefitsBoxContainer.PostStateMachineEvent("HideExtraBenefitsBox"); }

        /// <summary>
        /// Child lookups depend on earlier lookups in this method: _textFields comes from
        /// _breakBtn, _pigCoin from _coinsTxt, and the percent texts from
        /// _couponApplitedTxtPercent. Reordering these lines would pass null parents. The base
        /// initialization runs last.
        /// </summary>
        protected override void InitializeComponents()
        {
            _pigRoot = _sceneObject.FindById<ControlNode>("PigRoot");
            _universe = _pigRoot.FindById<ControlNode>("universe");
            _pig = _pigRoot.FindById<ControlNode>("Pig");
            _closeBtn = _pigRoot.FindById<ButtonNode>("CloseBtn");
            _pigBtn = _pigRoot.FindById<ButtonNode>("PigBtn");
            _breakBtn = _pigRoot.FindById<ButtonNode>("BreakBtn");
            _instrTxt = _pigRoot.FindById<ControlNode>("instrTxt");
            _txt = _pigRoot.FindById<ControlNode>("txt");
            _gemsBalanceContainer = _pigRoot.FindById<ContainerNode>("gemsBalanceContainer");
            _coinsTxt = _pigRoot.FindById<ControlNode>("CoinsTxt");
            _wasContainer = _pigRoot.FindById<ControlNode>("WasContainer");
            _badgeContainer = _pigRoot.FindById<ControlNode>("BadgeContainer");
            _pigSlotoClub = _pigRoot.FindById<ControlNode>("PigSlotoClub");
            _arm = _pigRoot.FindById<ControlNode>("arm");
            _wobble = _pigRoot.FindById<ControlNode>("wobble");
            _shake = _pigRoot.FindById<ControlNode>("shake");
            _cYPpromotionIndication = _pigRoot.FindById<ControlNode>("CYPpromotionIndication");
            _tooltipContainer = _pigRoot.FindById<ControlNode>("TooltipContainer");
            _banerContainer = _pigRoot.FindById<ControlNode>("BanerContainer");
            _extraBenefitsBoxContainer = _pigRoot.FindById<ControlNode>("ExtraBenefitsBoxContainer");
            _textFields = _breakBtn.FindById<ControlNode>("textFields");
            _txtBreakBalanceBottom = _instrTxt.FindById<BitmapTextNode>("TxtBreakBalanceBottom");
            _txtBreakBalanceTop = _instrTxt.FindById<BitmapTextNode>("TxtBreakBalanceTop");
            _txtKeepBreakBottom = _instrTxt.FindById<BitmapTextNode>("TxtKeepBreakBottom");
            _txtKeepBreakTop = _instrTxt.FindById<BitmapTextNode>("TxtKeepBreakTop");
            _rolls = _instrTxt.FindById<ControlNode>("Rolls");
            _diceRolls = _instrTxt.FindById<BitmapTextNode>("DiceRolls");
            _trsIcon = _txt.FindById<ContainerNode>("TrsIcon");
            _line1Txt = _txt.FindById<MultilineBitmapTextNode>("Line1Txt");
            _trsTxt2 = _txt.FindById<BitmapTextNode>("TrsTxt2");
            _trsTxt1 = _txt.FindById<BitmapTextNode>("TrsTxt1");
            _tellMeBtn = _txt.FindById<ButtonNode>("TellMeBtn");
            _pigCoin = _coinsTxt.FindById<BitmapTextNode>("PigCoin");
            _wasObject = _wasContainer.FindById<SpriteNode>("WasObject");
            _wasValueTxt = _wasContainer.FindById<BitmapTextNode>("WasValueTxt");
            _centerOfPiggy = _wasContainer.FindById<ContainerNode>("CenterOfPiggy");
            _wasLine = _wasContainer.FindById<SpriteNode>("WasLine");
            _percentageTxtBack = _badgeContainer.FindById<BitmapTextNode>("PercentageTxtBack");
            _percentageTxt = _badgeContainer.FindById<BitmapTextNode>("PercentageTxt");
            _couponApplited = _badgeContainer.FindById<ContainerNode>("CouponApplited");
            _txtPercent = _pigSlotoClub.FindById<BitmapTextNode>("txtPercent");
            _txtClub = _pigSlotoClub.FindById<BitmapTextNode>("txtClub");
            _promotionIndicationBtn = _cYPpromotionIndication.FindById<ButtonNode>("PromotionIndicationBtn");
            _extraBenefitsBox = _extraBenefitsBoxContainer.FindById<ContainerNode>("ExtraBenefitsBox");
            // Collects every node with id "masker" under the instruction text, not just the first.
            _instrTxtmasker = _instrTxt.FindAllById<SpriteNode>("masker");
            _breakBtnTxt = _textFields.FindById<BitmapTextNode>("BreakBtnTxt");
            _coinTxt = _textFields.FindById<BitmapTextNode>("CoinTxt");
            _txt_breakForGems = _textFields.FindById<BitmapTextNode>("txt_breakForGems");
            _trsIconLine1Txt = _trsIcon.FindById<MultilineBitmapTextNode>("Line1Txt");
            _indicationNew = _tellMeBtn.FindById<ControlNode>("indicationNew");
            _couponApplitedTxtPercent = _couponApplited.FindById<ContainerNode>("TxtPercent");
            _persentTxtOverlay = _couponApplitedTxtPercent.FindById<BitmapTextNode>("PersentTxtOverlay");
            _persentTxt = _couponApplitedTxtPercent.FindById<BitmapTextNode>("PersentTxt");

            base.InitializeComponents();
        }

        /// <summary>
        /// Fields filled by InitializeComponents from the scene tree. Code in this class assumes
        /// each lookup found its node.
        /// </summary>
        public ControlNode _pigRoot;

        public ControlNode _universe;

        public ControlNode _pig;

        public ButtonNode _closeBtn;

        public ButtonNode _pigBtn;

        public ButtonNode _breakBtn;

        public ControlNode _instrTxt;

        public ControlNode _txt;

        public ContainerNode _gemsBalanceContainer;

        public ControlNode _coinsTxt;

        public ControlNode _wasContainer;

        public ControlNode _badgeContainer;

        public ControlNode _pigSlotoClub;

        public ControlNode _arm;

        public ControlNode _wobble;

        public ControlNode _shake;

        public ControlNode _cYPpromotionIndication;

        public ControlNode _tooltipContainer;

        public ControlNode _banerContainer;

        public ControlNode _extraBenefitsBoxContainer;

        public ControlNode _textFields;

        public BitmapTextNode _txtBreakBalanceBottom;

        public BitmapTextNode _txtBreakBalanceTop;

        public BitmapTextNode _txtKeepBreakBottom;

        public BitmapTextNode _txtKeepBreakTop;

        public ControlNode _rolls;

        public BitmapTextNode _diceRolls;

        public ContainerNode _trsIcon;

        public MultilineBitmapTextNode _line1Txt;

        public BitmapTextNode _trsTxt2;

        public BitmapTextNode _trsTxt1;

        public ButtonNode _tellMeBtn;

        /// <summary>
        /// The coin amount text. It is written by SetAmountAndCost, the promotion setters and both
        /// count-up animations, so the last writer wins.
        /// </summary>
        public BitmapTextNode _pigCoin;

        public SpriteNode _wasObject;

        public BitmapTextNode _wasValueTxt;

        public ContainerNode _centerOfPiggy;

        public SpriteNode _wasLine;

        public BitmapTextNode _percentageTxtBack;

        public BitmapTextNode _percentageTxt;

        public ContainerNode _couponApplited;

        public BitmapTextNode _txtPercent;

        public BitmapTextNode _txtClub;

        public ButtonNode _promotionIndicationBtn;

        public ContainerNode _extraBenefitsBox;

        public IReadOnlyCollection<SpriteNode> _instrTxtmasker;

        public BitmapTextNode _breakBtnTxt;

        public BitmapTextNode _coinTxt;

        public BitmapTextNode _txt_breakForGems;

        public MultilineBitmapTextNode _trsIconLine1Txt;

        public ControlNode _indicationNew;

        public ContainerNode _couponApplitedTxtPercent;

        public BitmapTextNode _persentTxtOverlay;

        public BitmapTextNode _persentTxt;
    }
}
