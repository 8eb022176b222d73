/*
 * Drives the after-purchase double mini game screen through buying, spinning three reels, showing
 * the win and collecting. View events are turned into this presenter's public events (BuyClicked,
 * SpinClicked, CollectClicked and others) for an outside controller. That controller calls back
 * SetupPurchase, SetupSpin, StartReels, ConfigureSpin and Finish. WithConfig must run before any
 * reel method: the reel setters read the config's ItemsIndexes, and ConfigureSpin writes into the
 * storage's win layout that WithConfig seeds. Reels are animated by posting named events to each
 * reel's state machine, with GameTimer waits on the game's frame pulse spacing the steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using BRITEVEX.AutofacExtensions.Factories;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.DoubleMgap.Configs;
using BRITEVEX.DoubleMgap.Controller;
using BRITEVEX.DoubleMgap.Storage;
using BRITEVEX.DoubleMgap.View;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StaticAssetsLoadingSettings;
using BRITEVEX.TextResources;
using BRITEVEX.DoubleMgap.Model;
using Monosyne.Ext;
using Monosyne.Threading;
using SF.Common.Settings;

namespace BRITEVEX.DoubleMgap.Presenters
{
    public class DoubleMiniGameAfterPurchasePresenter : PresenterBase<IDoubleMiniGameAfterPurchaseView>
    {
        /// <summary>
        /// Null until WithConfig is called.
        /// </summary>
        private IDoubleMiniGameAfterPurchaseViewConfig _config;
        private readonly Game _game;
        private readonly IFeatureProvider _featureProvider;
        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;
        private readonly IDoubleMiniGameAfterPurchaseStorage _storage;
        private readonly ICommandFactory _commandFactory;
        /// <summary>
        /// Read by the back button handler; it starts as true.
        /// </summary>
        public bool CanCancel;
        private IFramePulse _framePulse;
        /// <summary>
        /// Null unless WithShareValueHolder was called, hence the null-conditional calls on it.
        /// </summary>
        private CheckBoxStateDecorator _checkBoxStateDecorator;
        /// <summary>
        /// When set, the next spin shows an error hint; every spin clears it afterwards.
        /// </summary>
        private bool _isError;
        private bool _isSharingAvailable;
        /// <summary>
        /// Guards SetupSpin so the spin, hand and swipe handlers are added only once, however often
        /// SetupSpin runs.
        /// </summary>
        private bool _spinSubscribed;
        /// <summary>
        /// Decides what the single main button does in OnButtonClicked; it starts as Buy.
        /// </summary>
        public ButtonStates ButtonState { get; set; }

        /// <summary>
        /// The events start with empty handlers so they can be raised without null checks.
        /// </summary>
        public event Action ReelAnimationStopped = () => { };
        public event Action BuyClicked = () => { };
        public event Action SpinClicked = () => { };
        public event Action CloseClicked = () => { };
        public event Action<bool> CollectClicked = a => { };
        public event Action MgapShown = () => { };

        public DoubleMiniGameAfterPurchasePresenter(PresenterParameters presenterParameters, Game game,
            IFeatureProvider featureProvider, IInnerCircleAvailableSettings innerCircleAvailableSettings,
            IDoubleMiniGameAfterPurchaseStorage storage, ICommandFactory commandFactory) : base(presenterParameters)
        {
            _framePulse = game.FramePulse;
            _game = game;
            _featureProvider = featureProvider;
            _innerCircleAvailableSettings = innerCircleAvailableSettings;
            _storage = storage;
            _commandFactory = commandFactory;
            View.SetBtnText(AppResources.LuckySpin_SpinButton);

            ButtonState = ButtonStates.Buy;
            CanCancel = true;

            InitSpinText();

            // The view subscribes first and then this presenter. The spin gesture handlers are not
            // added here but later, in SetupSpin.
            View.Subscribe();
            Subscribe();
        }

        private bool IsInnerCircle => _innerCircleAvailableSettings.IsAvailable;

        private void Subscribe()
        {
            View.BackButtonClicked += OnBackButton;
            View.BtnClicked += OnButtonClicked;
            View.LuckySpinShown += OnLucySpinShown;
            View.CloseClicked += OnCloseButtonClicked;
            View.Disposing += Disposing;
            View.OnViewShow += OnShow;
        }

        private void OnLucySpinShown()
        {
            MgapShown();
        }

        /// <summary>
        /// Also removes the spin gesture handlers. Removing a C# event handler that was never added
        /// does nothing, so this works even if SetupSpin never ran.
        /// </summary>
        private void Unsubcribe()
        {
            View.BackButtonClicked -= OnBackButton;
            View.OnViewShow -= OnShow;
            View.Disposing -= Disposing;
            View.BtnClicked -= OnButtonClicked;
            View.LuckySpinShown -= OnLucySpinShown;
            View.CloseClicked -= OnCloseButtonClicked;
            View.SpinClicked -= OnSpinClicked;
            View.HandClicked -= OnHandClicked;
            View.Swiped -= OnSwiped;
        }

        public ContainerNode ExtraBenefitsBoxContainer => View.ExtraBenefitsBoxContainer;

        public DoubleMiniGameAfterPurchasePresenter WithShareValueHolder(SettingProperty<bool> shareValueHolder)
        {
            // Ties the setting to the view's share button. Disposing disposes it together with the
            // view.
            _checkBoxStateDecorator = new CheckBoxStateDecorator(shareValueHolder, View.ShareBtn);
            return this;
        }

        public DoubleMiniGameAfterPurchasePresenter
            WithConfig(IDoubleMiniGameAfterPurchaseViewConfig config)
        {
            _config = config;
            // Shows the default layout at once and stores the win layout, which ConfigureSpin
            // later overwrites row by row.
            SetReel(_config.ReelsConfigurationDefault);
            _storage.ReelsConfigurationWin = _config.ReelsConfigurationWin;
            return this;
        }

        private void OnShow()
        {
            // Refreshes the checkbox from its setting each time the view is shown.
            _checkBoxStateDecorator?.UpdateCheckBoxState();
            if (_innerCircleAvailableSettings.IsAvailable)
            {
                View.ShowInnerCircleStampAnimation();
            }
        }

        private void OnCloseButtonClicked()
        {
            CloseClicked();
        }

        public void ActivateSharing()
        {
            _isSharingAvailable = true;
        }

        /// <summary>
        /// Puts the screen into its spinning state and fills the spin panel. The main button stays
        /// disabled, while spin, hand and swipe gestures each start a spin.
        /// </summary>
        public void SetupSpin(double[] previousMultipliers, bool canBePurchaseWithSlotoBucks)
        {
            View.PlayLineDefault();
            View.B1Hide();
            View.AnimateLantern(DoubleLanternType.Idle, IsInnerCircle);
            View.HideCloseBtn();
            View.EnableSpinningState(canBePurchaseWithSlotoBucks);
            View.HideStampsCardsIndication();
            View.BtnDisable = true;
            View.ImpulseHandBtn();
            View.TurnOnSpinBtn();
            View.B12On();
            View.HideExtraBenefitsBox();

            UpdateDoubleSpinPanel(previousMultipliers);

            if (_spinSubscribed)
            {
                return;
            }

            _spinSubscribed = true;
            View.SpinClicked += OnSpinClicked;
            View.HandClicked += OnHandClicked;
            View.Swiped += OnSwiped;
        }

        public void UpdateDoubleSpinPanel(double[] previousMultipliers)
        {
            // Zero earlier multipliers highlight spin 1 and disable spin 2. One multiplier is
            // shown in slot 1 and spin 2 is highlighted. Two or more fill both slots, and any
            // extra values are ignored.
            switch (previousMultipliers.Length)
            {
                case 0:
                    View.HighlightSpinIndication(1);
                    View.DisableSpinIndication(2);
                    break;
                case 1:
                    View.SelectSpinMultiplier(1, previousMultipliers[0]);
                    View.HighlightSpinIndication(2);
                    break;
                default:
                    View.SelectSpinMultiplier(1, previousMultipliers[0]);
                    View.SelectSpinMultiplier(2, previousMultipliers[1]);
                    break;
            }
        }

        private void OnSpinClicked()
        {
            View.HandBtnDefault();
            View.DownSpinBtn();
            Spin();
        }

        private void OnHandClicked()
        {
            View.PutHandBtn();
            Spin();
        }

        private void OnSwiped()
        {
            View.HandBtnDefault();
            Spin();
        }

        private void Spin()
        {
            // All inputs are disabled before SpinClicked is raised, so one gesture cannot start a
            // second spin while the first is being handled.
            View.SpinDisabled = true;
            View.HandBtnDisabled = true;
            View.SwipeTouchDisabled = true;
            View.BtnDisable = true;

            if (_isError)
            {
                View.InfoErrorToBuy();
            }

            SpinClicked();
            _isError = false;
        }

        private void StartReel(ControlNode reel, bool isError, int reelNumber)
        {
            string messageToMachine;
            // An error restart takes precedence over the reel number. Reel number 2 selects the
            // second-spin start; any other value selects the normal start.
            if (isError)
            {
                messageToMachine = "from_stop_to_start";
            }
            else if (reelNumber == 2)
            {
                messageToMachine = "start_second_spin";
            }
            else
            {
                messageToMachine = "start";
            }

            reel.PostStateMachineEvent(messageToMachine);
        }

        /// <summary>
        /// Posts the restart to all three reels at once and completes only when all three have
        /// finished.
        /// </summary>
        public Task ResetReelsToStart()
        {
            var tasks = new List<Task>();
            for (var i = 0; i < 3; i++)
            {
                var task = View.GetReel(i).PostStateMachineEventAsync("from_stop_to_start");
                tasks.Add(task);
            }

            return Task.WhenAll(tasks);
        }

        /// <summary>
        /// The reels start one after another with a short frame-pulse wait between them. The task
        /// ends once the third start is posted, not when the reels stop.
        /// </summary>
        public async Task StartReels(bool isError, int reelNumber)
        {
            StartReel(View.GetReel(0), isError, reelNumber);
            await GameTimer.Wait(50, _framePulse);
            StartReel(View.GetReel(1), isError, reelNumber);
            await GameTimer.Wait(50, _framePulse);
            StartReel(View.GetReel(2), isError, reelNumber);
        }

        private void OnButtonClicked()
        {
            // Any ButtonState other than the three handled here does nothing.
            switch (ButtonState)
            {
                case ButtonStates.Buy:
                    BuyClicked();
                    break;
                case ButtonStates.Collect:
                    OnCollectClicked();
                    break;
                case ButtonStates.SpinAgain:
                    View.HandBtnDefault();
                    Spin();
                    break;
            }
        }

        private void OnCollectClicked()
        {
            // The buttons are disabled first so a second click cannot collect twice. The share
            // checkbox state is sent along with the event.
            View.BtnDisable = true;
            View.ShareDisabled = true;

            CollectClicked(View.ShareBtn.Checked);
        }

        public void SetupPurchase(string costWithSign, double multiplier, bool canBePurchaseWithSlotoBucks)
        {
            View.ShowInfoPurchase(canBePurchaseWithSlotoBucks);
            View.SetPurchaseText(costWithSign, canBePurchaseWithSlotoBucks);
            View.SetDescriptionMultiplier(multiplier);
        }

        private void InitSpinText()
        {
            View.SetSpinText(AppResources.LuckySpin_SpinText);
        }

        public void KeepReel(int[][] reelsConfiguration)
        {
            // Sets only rows 0 to 2 of each reel, against five rows in SetReel.
            for (var j = 0; j < 3; j++)
            {
                for (var i = 0; i < 3; i++)
                {
                    var icon = View.GetReel(i).FindById<ControlNode>("IconCont" + j.ToString());
                    icon.PostStateMachineEvent("icon0");
                    // Reel values are 1-based, so value 1 reads ItemsIndexes[0] and a value of 0
                    // throws.
                    var icon2 = _config.ItemsIndexes[reelsConfiguration[i][j] - 1];
                    icon.PostStateMachineEvent("icon" + icon2);
                }
            }
        }

        /// <summary>
        /// Sets all five rows of each of the three reels. reelsConfiguration is indexed [reel][row]
        /// and needs three reels of at least five entries.
        /// </summary>
        public void SetReel(int[][] reelsConfiguration)
        {
            for (var j = 0; j < 5; j++)
            {
                for (var i = 0; i < 3; i++)
                {
                    var icon = View.GetReel(i).FindById<ControlNode>("IconCont" + j.ToString());
                    // Each cell gets icon0 before its target icon event, so every cell passes
                    // through icon0 first.
                    icon.PostStateMachineEvent("icon0");
                    var icon2 = _config.ItemsIndexes[reelsConfiguration[i][j] - 1];
                    icon.PostStateMachineEvent("icon" + icon2);
                }
            }
        }

        /// <summary>
        /// Lands the reels on the result, plays the win effects and switches the button text to
        /// Collect. ButtonState is not changed here, so the caller must set it for the next click
        /// to collect.
        /// </summary>
        public async Task ConfigureSpin(double winMultiplier, int[][] reelsConfiguration)
        {
            View.AnimateLanternBuy();
            await GameTimer.Wait(150, _framePulse);

            for (var i = 0; i < 3; i++)
            {
                for (var j = 0; j < 3; j++)
                {
                    // Result rows 0, 1 and 2 go to slots 4, 0 and 1 of the five-slot layout:
                    // (0+4)%5=4, (1+4)%5=0, (2+4)%5=1. Slots 2 and 3 keep their values from the
                    // win layout.
                    _storage.ReelsConfigurationWin[i][(j + 4) % 5] = reelsConfiguration[i][j];
                }
            }

            // Applies the updated layout while the reels are still spinning, before they are
            // stopped.
            SetReel(_storage.ReelsConfigurationWin);

            await GameTimer.Wait(1500, _framePulse);

            await StopReels();

            AnimateWin3JP();

            ReelAnimationStopped();

            View.PlaySunWin();
            View.PlayLineWin();
            View.HideStampsCardsIndication();
            ShowShareCheckBox();

            View.PlayCoinsWin();

            DoubleLanternType lanternType;
            // Picks the lantern by the win multiplier's position counted from the end of the
            // stored list: last, second to last, third to last, or else default.
            if (DoubleMiniGameAfterPurchaseUtils.Is3JP(_storage.Multipliers, winMultiplier))
            {
                View.PlayJP3Sound();
                lanternType = DoubleLanternType.ThreeJackpots;
            }
            else if (DoubleMiniGameAfterPurchaseUtils.Is3Any(_storage.Multipliers, winMultiplier))
            {
                lanternType = DoubleLanternType.Any3Symbols;
            }
            else if (DoubleMiniGameAfterPurchaseUtils.Is2JP(_storage.Multipliers, winMultiplier))
            {
                lanternType = DoubleLanternType.Any2Symbols;
            }
            else
            {
                lanternType = DoubleLanternType.Default;
            }

            View.AnimateLantern(lanternType, IsInnerCircle);

            View.BtnDisable = false;
            View.SetBtnText(AppResources.Popups_btnName_Collect);

            await GameTimer.Wait(4000, _framePulse);

            View.PlaySoundDefault();
        }

        private void AnimateWin3JP()
        {
            // Runs only when the feature gate is on, and checks the stored WinMultiplier rather
            // than ConfigureSpin's parameter.
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.Res1450) &&
                DoubleMiniGameAfterPurchaseUtils.Is3JP(_storage.Multipliers, _storage.WinMultiplier))
            {
                for (var i = 0; i < 3; i++)
                {
                    var reelJp = View.GetReel(i).FindById<ControlNode>("IconCont0").FindById<ControlNode>("iconJp");
                    reelJp.PostStateMachineEvent("start_anim_jp");
                }
            }
        }

        private void ShowShareCheckBox()
        {
            // The checkbox is shown only once sharing has been activated.
            View.ShareVisible = _isSharingAvailable;
            View.ShareFreeCoinsVisible = _isSharingAvailable;
        }

        private async Task StopReels()
        {
            // Each reel stops only after its current loop or loop2 pass ends, and waits space the
            // three stops apart. Each stop is marshalled to the game but not awaited.
            await WaitReelLoopEnd(View.GetReel(0));
            _game.MarshalAsync(() => View.StopReel(0));
            await GameTimer.Wait(750, _framePulse);
            await WaitReelLoopEnd(View.GetReel(1));
            _game.MarshalAsync(() => View.StopReel(1));
            await GameTimer.Wait(700, _framePulse);
            await WaitReelLoopEnd(View.GetReel(2));
            _game.MarshalAsync(() => View.StopReel(2));
            View.StopSound();
            await GameTimer.Wait(600, _framePulse);
        }

        private async Task WaitReelLoopEnd(ControlNode reel)
        {
            // Watches the enter actions of both loop states, so the wait ends at whichever of the
            // two reports Done first.
            var reelLoopAction = reel.StateMachine.FindStateById("loop").EnterAction;
            var reelLoop2Action = reel.StateMachine.FindStateById("loop2").EnterAction;

            var task1 = TaskUtils.FromEvent(a => reelLoopAction.Done += a, a => reelLoopAction.Done -= a);
            var task2 = TaskUtils.FromEvent(a => reelLoop2Action.Done += a, a => reelLoop2Action.Done -= a);

            await Task.WhenAny(task1, task2);
        }

        /// <summary>
        /// Turns the screen into the result view, shows the amounts and then awaits the coin
        /// animation toward the view's destination point.
        /// </summary>
        public async Task Finish(double baseAmount, double winMultiplier, double winAmount)
        {
            View.HideInfo();
            View.HideStampsCardsIndication();

            ShowShareCheckBox();

            View.EndMachine();
            View.HideLuckyBackground();
            SetAmountResult(baseAmount, winMultiplier, winAmount);

            await _commandFactory.Get<ShowCoinsAnimationCommand>()
                .Execute(View.CoinsDestinationPoint, winAmount);
        }

        private void SetAmountResult(double baseAmount, double winMultiplier, double winAmount)
        {
            View.SetBaseAmount(baseAmount.ToCommaSeparatedString());
            View.SetWinMultiplier(winMultiplier.ToCommaSeparatedStringWithFractional());
            // The total shown is base plus win, not base times multiplier. For example, base 1000
            // and win 500 show 1500 with a leading $.
            View.SetTotalAmount($"${(baseAmount + winAmount).ToCommaSeparatedString()}");
        }

        public void HighlightSpinIndication(int spinNumber)
        {
            View.HighlightSpinIndication(spinNumber);
        }

        public Task SelectSpinMultiplier(int spinNumber, double multiplier)
        {
            return View.SelectSpinMultiplier(spinNumber, multiplier);
        }

        public void DisableSpinIndication(int spinNumber)
        {
            View.DisableSpinIndication(spinNumber);
        }

        public Task AnimateWin(int spinNumber)
        {
            return View.AnimateWin(spinNumber);
        }

        public Task SetLose(int spinNumber)
        {
            return View.SetLose(spinNumber);
        }

        public void SetReward(double reward)
        {
            View.SetReward(reward);
        }

        private void OnBackButton()
        {
            // When CanCancel is false, the back button is ignored.
            if (CanCancel)
            {
                CloseClicked();
            }
        }

        private void Disposing()
        {
            // Unsubscribing before disposing the decorator stops view events from reaching this
            // presenter after teardown.
            Unsubcribe();
            _checkBoxStateDecorator?.DisposeIfNotNull();
        }
    }

    public static class DoubleMiniGameAfterPurchaseUtils
    {
        public static bool Is3JP(double[] multipliers, double multiplier)
        {
            // IndexOf finds the first match, so a value that equals the last entry but also
            // appears earlier returns false. An absent value gives -1, which matches only an empty
            // list. For example, [1,2,3,5,10] with 10 gives index 4 = 5-1, so the result is true.
            return multipliers.ToList().IndexOf(multiplier) == multipliers.Length - 1;
        }

        public static bool Is3Any(double[] multipliers, double multiplier)
        {
            // Same rule for the second-to-last position: [1,2,3,5,10] with 5 gives index 3 = 5-2,
            // so the result is true.
            return multipliers.ToList().IndexOf(multiplier) == multipliers.Length - 2;
        }

        public static bool Is2JP(double[] multipliers, double multiplier)
        {
            // Same rule for the third-to-last position: [1,2,3,5,10] with 3 gives index 2 = 5-3,
            // so the result is true.
            return multipliers.ToList().IndexOf(multiplier) == multipliers.Length - 3;
        }
    }
}
