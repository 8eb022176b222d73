/*
 * Drives the trophy machine game screen. It shows the view and wires the spin, long-tap, info and
 * close buttons to handlers, then runs each spin as a chain of interactor calls and newly added
 * child presenters. The running single spin or auto-spin loop is held in _spinTask, so a tap
 * during a run becomes a stop request instead of a new spin. After each run, HandleSpinStop either
 * re-adds the win line presenters or, when no spins remain, schedules the winning screen, which
 * calls Complete. Failures in a spin chain go to OnError, which shows an error presenter and
 * completes this one when that presenter finishes.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using Monosyne;
using Monosyne.Core;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.FeatureMachineCommon;
using BRITEVEX.FeatureMachineCommon.Animation.Abstractions;
using BRITEVEX.FeatureMachineCommon.ErrorHandling;
using BRITEVEX.FeatureMachineCommon.Game.Interactor;
using BRITEVEX.FeatureMachineCommon.Reel.Animation.Abstractions;
using BRITEVEX.Segmentation.API;
using BRITEVEX.TextResources;
using BRITEVEX.TrophyMachine.Common.Service;
using BRITEVEX.TrophyMachine.ErrorHandling;
using BRITEVEX.TrophyMachine.Game.Model;
using BRITEVEX.TrophyMachine.Game.Skins;
using BRITEVEX.TrophyMachine.Game.View;
using BRITEVEX.TrophyMachine.InfoScreen.Presenter;
using BRITEVEX.TrophyMachine.Reel.Presenter;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.TrophyMachine.Game.Presenter
{
    internal class GamePresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("GamePresenter");
        private readonly IViewContext _viewContext;
        private readonly ITrophyMachineGameView _gameView;
        private readonly IGenericPopup _maintenancePopup;
        private readonly IGameInteractor _gameInteractor;
        private readonly IDelayWrapper _delayWrapper;
        private readonly ITrophySkin _trophySkin;
        private readonly ITrophyMachineAnalytics _trophyMachineAnalytics;

        private readonly IFeatureProvider _featureProvider;

        /// <summary>
        /// The whole current run, including its button reset and HandleSpinStop steps; it is null
        /// before the first spin, and its IsCompleted decides whether a tap stops a run or starts a
        /// new spin.
        /// </summary>
        private Task<Unit> _spinTask;
        /// <summary>
        /// Read by AutoSpin before every round. It is set by a tap during a run, by the close
        /// button and by the maintenance popup, and cleared only when a long tap starts a new
        /// auto-spin.
        /// </summary>
        private bool _stopRequested;
        /// <summary>
        /// Set once by ShowMachineWinningScreen, so that method's body runs at most once;
        /// InfoPopupClosed and HandleSpinStop read it to keep the button locked and avoid
        /// scheduling the screen again.
        /// </summary>
        private bool _winningScreenShowing;

        private TrophyMachinePayLinePresenter _payLinePresenter;
        /// <summary>
        /// Set true by a long tap and false only by the next single tap, so it stays true after an
        /// auto-spin has ended; OnInfoButtonClicked branches on it.
        /// </summary>
        private bool _autoSpin;
        /// <summary>
        /// Replaced by every AddWinLinePresenter call; its Completed flag decides whether the info
        /// and stop handlers wait on it.
        /// </summary>
        private WinLineUpdatePresenter _winLineUpdatePresenter;
        private TrophyMachineMultiplierFlowPresenter _multiplierFlowPresenter;
        private TrophyMachineInfoScreenPresenter _infoPresenter;

        public GamePresenter(IViewContext viewContext,
            ITrophyMachineGameView gameView,
            IGameInteractor gameInteractor,
            IDelayWrapper delayWrapper,
            ITrophySkin trophySkin,
            ITrophyMachineAnalytics trophyMachineAnalytics,
            IFeatureProvider featureProvider,
            IGenericPopup maintenancePopup
        )
        {
            _viewContext = viewContext;
            _gameView = gameView;
            _gameInteractor = gameInteractor;
            _delayWrapper = delayWrapper;
            _trophySkin = trophySkin;
            _featureProvider = featureProvider;
            _maintenancePopup = maintenancePopup;
            _trophyMachineAnalytics = trophyMachineAnalytics;
        }

        /// <summary>
        /// Order matters here: the multiplier flow presenter must exist before SetBackground asks
        /// it for a value. When the task returned by Show finishes, Complete is called.
        /// </summary>
        protected override Task OnInitialize()
        {
            SendTrophyMachineOpenedEvent();

            AddChild<TrophyMachineReelsPresenter>();
            AddChild<TrophyMachineBalancePresenter>();

            _gameView.InitializeProgressBar(_gameInteractor.MultiSpinLimit);
            _viewContext.Show(_gameView, DisposeToken).Then(Complete, DisposeToken);

            Subscribe();
            ResetSpinButtonState();
            UpdateProgressView();

            UpdateView(_autoSpin);

            // With no multiplier flow presenter yet, one is created at the current count with
            // playAnimation false, so the returned task has already finished and needs no await.
            if (_multiplierFlowPresenter == null)
            {
                AddMultiplierFlowPresenter(_gameInteractor.MultiplierCountValue, false, false);
            }

            _gameView.SetBackground(_gameInteractor.MultiSpinLimit, _gameInteractor.MultiplierCountValue,
                _multiplierFlowPresenter.GetMultiplicationValueOrRandom());

            // When the maintenance feature is on, initialization still returns at once, but the
            // popup has already locked spinning.
            return
                _featureProvider.IsFeatureIdEnabled(GameFeatureString.TrophyMachineMaintenance)
                    ? ShowMaintenancePopup()
                    : TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Locks the button and marks a stop before showing the popup. The popup task is started
        /// but not awaited, so this returns immediately; Complete runs when the popup task
        /// finishes, and failures go to OnError.
        /// </summary>
        private Task ShowMaintenancePopup()
        {
            _gameView.SpinButtonLocked = true;
            _stopRequested = true;

            _payLinePresenter?.StopAnimations();
            _gameView.PauseAnimations();

            Observable.FromAsync(() => _viewContext
                .CreateAndShowPopup(() => _maintenancePopup.WithOneButton(
                        AppResources.Popups_btnName_Ok,
                        AppResources.Maintenance_Under_Construction_Title,
                        AppResources.Popups_FeatureMaintenance_line1,
                        AppResources.Popups_FeatureMaintenance_line2), default)
                .Then(Complete, DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken));

            return TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            UnSubscribe();
        }

        /// <summary>
        /// Reads the limit, count and spins left from the interactor; it runs at start-up and again
        /// after each spin result arrives.
        /// </summary>
        private void UpdateProgressView()
        {
            _gameView.UpdateProgressBarMax(_gameInteractor.MultiSpinLimit,
                _gameInteractor.MultiplierCountValue
            );
            SetSpinBalance(_gameInteractor.SpinsLeft);
            SetMultiplierProgress(_gameInteractor.MultiplierCountValue);
        }

        /// <summary>
        /// Adds a new animation presenter each call, with no skin; it is called at start-up and
        /// after every spin.
        /// </summary>
        private void UpdateView(bool autoSpin)
        {
            var animationPresenterParams = new TrophyMachineAnimationPresenterParams(autoSpin, null);

            AddChild<TrophyMachineAnimationPresenter, TrophyMachineAnimationPresenterParams>(
                animationPresenterParams);
        }

        /// <summary>
        /// The pay-line presenter is created first because the win line update presenter receives
        /// it as a parameter; both fields are replaced on every call.
        /// </summary>
        private void AddWinLinePresenter(int multiplierCountValue, bool autoSpin = false)
        {
            _payLinePresenter = AddChild<TrophyMachinePayLinePresenter>();
            var animationPresenterParams =
                new TrophyMachineAnimationPresenterParams(autoSpin, _trophySkin, multiplierCountValue);

            _winLineUpdatePresenter =
                AddChild<WinLineUpdatePresenter, ITrophyMachinePayLinePresenter,
                    TrophyMachineAnimationPresenterParams>(_payLinePresenter,
                    animationPresenterParams);
        }

        /// <summary>
        /// The field points at a new presenter on every call; ShowAnimations is awaited only when
        /// playAnimation is true, so the start-up call finishes synchronously.
        /// </summary>
        private async Task AddMultiplierFlowPresenter(int multiplierCountValue, bool autoSpin = false, bool playAnimation = true)
        {
            var animationPresenterParams =
                new TrophyMachineAnimationPresenterParams(autoSpin, _trophySkin, multiplierCountValue);

            _multiplierFlowPresenter =
                AddChild<
                    TrophyMachineMultiplierFlowPresenter, TrophyMachineAnimationPresenterParams>(
                    animationPresenterParams);

            if (playAnimation)
            {
                await _multiplierFlowPresenter.ShowAnimations();
            }
        }

        private async Task<Unit> AnimateMultiplierStop()
        {
            await _multiplierFlowPresenter.AnimateMultiplierStop();
            return Unit.Nothing;
        }

        /// <summary>
        /// During a run a tap only disables the button and requests a stop, so a single spin still
        /// finishes and an auto-spin ends after its current round. With no spins left the tap does
        /// nothing.
        /// </summary>
        private void OnSpinButtonClicked()
        {
            if (_spinTask != null && !_spinTask.IsCompleted)
            {
                _gameView.SetSpinButtonState(TrophyMachineSpinButtonState.Disable);
                _stopRequested = true;
                return;
            }

            if (!_gameInteractor.HasSpins())
            {
                return;
            }

            _payLinePresenter?.StopAnimations();

            Log.Info("TrophyMachine start spin");
            _gameView.SetSpinButtonState(TrophyMachineSpinButtonState.Disable);
            // Clearing the flag makes HandleSpinStop take the single-spin path and keeps the info
            // screen from pausing animations.
            _autoSpin = false;

            // The button is reset before HandleSpinStop, which may lock it again when spins run
            // out; the lambda reads _autoSpin when it runs, not when the chain is built.
            _spinTask = SpinFlow(_autoSpin)
                .Then(ResetSpinButtonState, DisposeToken)
                .Then(() => HandleSpinStop(_autoSpin), DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);
        }

        /// <summary>
        /// Ignored during a run. Otherwise it clears any earlier stop request and shows the button
        /// as Stop, so a later tap reaches the stop branch of OnSpinButtonClicked.
        /// </summary>
        private void OnSpinButtonLongTap()
        {
            if (_spinTask != null && !_spinTask.IsCompleted)
            {
                return;
            }

            _autoSpin = true;

            Log.Info("TrophyMachine start autospin");

            _stopRequested = false;
            _gameView.SetSpinButtonState(TrophyMachineSpinButtonState.Stop);

            _payLinePresenter?.StopAnimations();

            _spinTask = AutoSpin()
                .Then(ResetSpinButtonState, DisposeToken)
                .Then(() => HandleSpinStop(_autoSpin), DisposeToken)
                .Catch(OnError, Unit.Nothing, DisposeToken);
        }

        private async Task<Unit> SpinFlow(bool autoSpin)
        {
            // The counter advances by one until it reaches the spin limit, then wraps to the skin
            // minimum: with a limit of 10, a count of 3 gives 4, and a count of 10 gives 1 with
            // the default skin.
            var multiplierCountValue =
                _gameInteractor.MultiplierCountValue < _gameInteractor.MultiSpinLimit
                    ? _gameInteractor.MultiplierCountValue + 1
                    : _trophySkin.TrophyMultiplierCounterIndexMin;

            await AddMultiplierFlowPresenter(multiplierCountValue, autoSpin);

            AddChild<TrophyMachineAnimationSpinPresenter>();
            AddChild<TrophyMachineReelsAnimationPresenter>();
            AddChild<WinLineResetPresenter>();

            // Shows one spin fewer before the spin call returns; UpdateProgressView afterwards
            // replaces it with the interactor's own SpinsLeft.
            SetSpinBalance(_gameInteractor.SpinsLeft - 1);

            // The steps run in a fixed order: spin, progress refresh, multiplier stop animation,
            // reel result animation awaited until its presenter completes, balance update, new
            // animation presenter, win line presenters, and finally the delayed balance view.
            return await Observable.FromAsync(() => _gameInteractor.Spin(DisposeToken))
                .Then(_ => { UpdateProgressView(); }, DisposeToken)
                .Then(async () => await AnimateMultiplierStop(), DisposeToken)
                .Then(() => ShowEndSpinAnimation(), DisposeToken)
                .Then(() =>
                {
                    _gameInteractor.UpdateBalance();
                }, DisposeToken)
                .Then(() => UpdateView(autoSpin), DisposeToken)
                .Then(() => AddWinLinePresenter(multiplierCountValue, autoSpin), DisposeToken)
                .Then(async () => await UpdateBalanceView(), DisposeToken);
        }

        /// <summary>
        /// Before each round it checks the stop flag and the remaining spins, and it returns a
        /// completed Unit when either check fails. Each round ends with a delay and then chains
        /// another call to itself, so the run grows one round at a time.
        /// </summary>
        private Task<Unit> AutoSpin()
        {
            if (_stopRequested || !_gameInteractor.HasSpins())
            {
                return Task.FromResult(Unit.Nothing);
            }

            return SpinFlow(true)
                .Then(async () => 
                {
                    await _delayWrapper.Delay(GetWaitTimeByPrizesReceived(_trophySkin));
                    return Unit.Nothing;
                }, DisposeToken)
                .Then(AutoSpin, DisposeToken);
        }

        /// <summary>
        /// With the default skin, two prizes give 1,500 × 2 + 500 = 3,500, and no prizes give only
        /// the base 500.
        /// </summary>
        private int GetWaitTimeByPrizesReceived(ITrophySkin trophySkin)
        {
            var prizesReceived = _gameInteractor.GetPrizesCount();
            return (prizesReceived > 0 ? (trophySkin.DelayBetweenPrizes * prizesReceived) : 0) + trophySkin.DelayBetweenAutoSpin;
        }

        /// <summary>
        /// Locks spinning while the info screen is open. On the auto-spin path it pauses
        /// animations, then, after the screen completes, resumes them, waits for any unfinished win
        /// line animation and DelayAfterInfoPopupClosed, and only then resumes the reel animations.
        /// </summary>
        private async void OnInfoButtonClicked()
        {
            _gameView.SpinButtonLocked = true;
            _infoPresenter = AddChild<TrophyMachineInfoScreenPresenter>();

            if (_autoSpin)
            {
                _gameView.PauseAnimations();

                await InfoPopupClosed(_infoPresenter)
                    .Then(() => { _gameView.ResumeAnimations(); }, DisposeToken)
                    .Then(async () =>
                    {
                        await WinLinesCompleted();
                        return Unit.Nothing;
                    }, DisposeToken)
                    .Then(async () =>
                    {
                        await _delayWrapper.Delay(_trophySkin.DelayAfterInfoPopupClosed);
                        return Unit.Nothing;
                    }, DisposeToken)
                    .Then(() => { _gameView.ResumeReelAnimations(); }, DisposeToken);
            }
            else
            {
                await InfoPopupClosed(_infoPresenter);
            }
        }

        /// <summary>
        /// Returns at once if there is no win line presenter or it has already completed.
        /// </summary>
        private async Task WinLinesCompleted()
        {
            if (_winLineUpdatePresenter != null && !_winLineUpdatePresenter.Completed)
            {
                await _winLineUpdatePresenter.Observe();
            }
        }

        /// <summary>
        /// Spin button stays locked until the info presenter completes, and after it once the game is closing.
        /// </summary>
        private async Task InfoPopupClosed(TrophyMachineInfoScreenPresenter infoPresenter)
        {
            await infoPresenter.Observe();

            _gameView.SpinButtonLocked = _winningScreenShowing;
        }

        /// <summary>
        /// Stops any auto-spin after its current round and freezes animations before going to the
        /// winning screen.
        /// </summary>
        private async void OnCloseButtonClicked()
        {
            _gameView.SpinButtonLocked = true;
            _stopRequested = true;

            _payLinePresenter?.StopAnimations();
            _gameView.PauseAnimations();

            await ShowMachineWinningScreen();
        }

        /// <summary>
        /// If an info screen was ever opened, this waits for it through InfoPopupClosed before
        /// completing; because the flag is already set by then, the button stays locked.
        /// </summary>
        private async Task ShowMachineWinningScreen()
        {
            if (_winningScreenShowing) return;
            _winningScreenShowing = true;
            if (_infoPresenter != null)
            {
                await InfoPopupClosed(_infoPresenter);
            }
            _gameView.PauseAnimations(); //Because the info popup may also have canceled the animation, we pause it again. 
            Complete();
        }

        /// <summary>
        /// When spins are exhausted, it locks the button and shows the winning screen after the
        /// first pass of an unfinished win line animation, or else after DelayBeforeWinningScreen
        /// (2,000 in the default skin). With spins left, an auto-spin waits for the running win
        /// line animation and then adds a fresh win line pair at the current count.
        /// </summary>
        private async Task<Unit> HandleSpinStop(bool autoSpin)
        {
            Log.Info(autoSpin ? "TrophyMachine stop autospin" : "TrophyMachine stop spin");

            if (!_gameInteractor.HasSpins() && !_winningScreenShowing)
            {
                _gameView.SpinButtonLocked = true;

                if (_winLineUpdatePresenter != null && !_winLineUpdatePresenter.Completed)
                {
                    // The handler removes itself when it fires, so each subscription requests the
                    // winning screen once.
                    _winLineUpdatePresenter.AnimationFirstIterationCompleted += OnWinLineAnimationCompleted;
                }
                else
                {
                    await _delayWrapper.Delay(_trophySkin.DelayBeforeWinningScreen).Then(() =>
                    {
                        ShowMachineWinningScreen();
                    }, DisposeToken);
                }

                return Unit.Nothing;
            }

            if (autoSpin)
            {
                await WinLinesCompleted().Then(
                    () => { AddWinLinePresenter(_gameInteractor.MultiplierCountValue); }, DisposeToken);
            }

            return Unit.Nothing;
        }

        private void OnWinLineAnimationCompleted()
        {
            _winLineUpdatePresenter.AnimationFirstIterationCompleted -= OnWinLineAnimationCompleted;
            ShowMachineWinningScreen();
        }

        /// <summary>
        /// Adds a reel result animation presenter and returns only when that presenter completes.
        /// </summary>
        private async Task<Unit> ShowEndSpinAnimation()
        {
            await AddChild<TrophyMachineReelsResultAnimationPresenter>().Observe();
            return Unit.Nothing;
        }

        private void ResetSpinButtonState()
        {
            // Without spins the button is disabled; the view has no other state for an empty balance.
            var spinButtonState = _gameInteractor.HasSpins()
                ? TrophyMachineSpinButtonState.ReadyForSpin
                : TrophyMachineSpinButtonState.Disable;

            _gameView.SetSpinButtonState(spinButtonState);
        }

        private void SetSpinBalance(int value)
        {
            _gameView.SetSpinsBalance(value.ToString());
        }

        /// <summary>
        /// Adds another balance presenter after the skin delay (500 by default); every spin adds a
        /// new one.
        /// </summary>
        private Task UpdateBalanceView()
        {
            return _delayWrapper.Delay(_trophySkin.DelayBeforeUpdatingBalanceView)
                .Then(() => { AddChild<TrophyMachineBalancePresenter>(); },
                    DisposeToken);
        }

        private void SetMultiplierProgress(int value)
        {
            _gameView.SetMultiplierProgress(value);
        }

        /// <summary>
        /// Restores the button to match the spin count, then shows an error presenter wrapping the
        /// exception; this presenter completes when that one does.
        /// </summary>
        private void OnError(Exception ex)
        {
            ResetSpinButtonState();
            var presenterParameters = new MachineErrorPresenterParameters(ex);
            AddChild<TrophyMachineErrorPresenter, MachineErrorPresenterParameters>(presenterParameters)
                .Observe().Then(Complete, DisposeToken);
        }

        private void Subscribe()
        {
            _gameView.SpinButtonClicked += OnSpinButtonClicked;
            _gameView.SpinButtonLongTap += OnSpinButtonLongTap;
            _gameView.InfoButtonClicked += OnInfoButtonClicked;
            _gameView.CloseButtonClicked += OnCloseButtonClicked;
        }

        /// <summary>
        /// Removes exactly the four handlers Subscribe added; OnDispose calls it.
        /// </summary>
        private void UnSubscribe()
        {
            _gameView.SpinButtonClicked -= OnSpinButtonClicked;
            _gameView.SpinButtonLongTap -= OnSpinButtonLongTap;
            _gameView.InfoButtonClicked -= OnInfoButtonClicked;
            _gameView.CloseButtonClicked -= OnCloseButtonClicked;
        }

        /// <summary>
        /// The analytics event is sent only when the machine opens with no spins.
        /// </summary>
        private void SendTrophyMachineOpenedEvent()
        {
            if (!_gameInteractor.HasSpins())
            {
                _trophyMachineAnalytics.SendTrophyMachineOpenedWithoutSpins();
            }
        }
    }
}
