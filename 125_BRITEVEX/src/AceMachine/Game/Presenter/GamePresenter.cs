/*
 * Runs the slot machine screen: it shows the game view, wires its spin, long-tap, info and close
 * buttons, and drives single spins and auto-spin loops as task chains held in _spinTask. Each spin
 * adds children for the spin animation, reel animations and win-line reset, asks the interactor to
 * spin, and waits for the reels' result animation. It then refreshes the balance, machine
 * animation and win line. Two flags link the handlers: _stopRequested ends an auto-spin loop after
 * its current round, and _winningScreenShowing keeps the close button and the out-of-spins path
 * from both adding a winning screen.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.GameState;
using SF.Common.Sound;
using SF.Common.Time;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.AceMachine.ErrorHandling;
using BRITEVEX.AceMachine.Game.Interactor;
using BRITEVEX.AceMachine.Game.Model;
using BRITEVEX.AceMachine.Game.View;
using BRITEVEX.AceMachine.Reel.Presenter;
using BRITEVEX.AceMachine.WinningScreen.Presenter;
using BRITEVEX.Viper;
using XLog;
using Core.Utils;
using BRITEVEX.AceMachine.AlbumIndication.Presenter;
using BRITEVEX.AceMachine.InfoScreen.Presenter;

namespace BRITEVEX.AceMachine.Game.Presenter
{
  internal class GamePresenter : PresenterBase
  {
    /// <summary>
    /// Durations handed to the delay wrapper and sound player; the low volume is the level the spin
    /// sound is turned down to once the reels stop.
    /// </summary>
    private const int DelayBetweenAutoSpin = 2000;
    private const int DelayBeforeWinningScreen = 2000;
    private const int SpinSoundFadeOutTime = 400;
    private const int SpinSoundFadeInTime = 250;
    private const float SpinSoundLowVolume = 0.4f;
    
    private static readonly Logger Log = LogManager.Default.GetLogger("GamePresenter");
    
    private readonly ApplicationState _applicationState;
    private readonly IViewContext _viewContext;
    private readonly IAceMachineGameView _gameView;
    private readonly IGameInteractor _gameInteractor;
    private readonly IDelayWrapper _delayWrapper;
    private readonly ISoundPlayer _soundPlayer;

    /// <summary>
    /// Chain of the spin or auto-spin in progress; while it is not completed, a tap counts as a
    /// stop request and a long tap is ignored.
    /// </summary>
    private Task<Unit> _spinTask;
    private bool _stopRequested;
    private bool _winningScreenShowing;
    /// <summary>
    /// Cancelled by the close button. SpinFlow links it with DisposeToken, so the steps chained
    /// after the spin request get a token that closing cancels.
    /// </summary>
    private CancellationTokenSource _closeTokenSource;
    
    public GamePresenter(IViewContext viewContext, IAceMachineGameView gameView, IGameInteractor gameInteractor, IDelayWrapper delayWrapper,
      IObservableViewContext observableViewContext)
    {
      _applicationState = observableViewContext.ViewContextApplicationState;
      _viewContext = viewContext;
      _gameView = gameView;
      _gameInteractor = gameInteractor;
      _delayWrapper = delayWrapper;
      _soundPlayer = _gameView.SpinSoundPlayer;
      _closeTokenSource = new CancellationTokenSource();
    }
    
    protected override Task OnInitialize()
    {
      AddChild<AceMachineReelsPresenter>();
      _viewContext.Show(_gameView, DisposeToken)
        .Then(Complete, DisposeToken);
      
      // The album indication is added after a short delay. The delay itself gets no cancellation
      // token, but the follow-up is tied to DisposeToken.
      if (_gameInteractor.IsArchivedAlbum())
      {
        const int delay = 150;
        _delayWrapper.Delay(delay, default(CancellationToken))
          .Then(
            () =>
            {
              AddChild<AceMachineAlbumIndicationPresenter>();
            }, DisposeToken);
      }

      Subscribe();
      ResetSpinButtonState();
      UpdateView(false);
      return TaskUtils.CompletedTask;
    }

    protected override void OnDispose()
    {
      _closeTokenSource.Dispose();
      _gameInteractor.KeepScreenOnAfterClose(_applicationState);
      UnSubscribe();
    }
    
    private void UpdateView(bool autoSpin)
    {
      SetSpinBalance((_gameInteractor.SpinsLeft));
      var parameters = new AceMachineAnimationPresenterParams(autoSpin);
      AddChild<AceMachineAnimationPresenter, AceMachineAnimationPresenterParams>(parameters);
    }
    
    private void OnSpinButtonClicked()
    {
      // A tap during a running spin does not spin again: it disables the button and sets the flag
      // that AutoSpin checks before its next round.
      if (_spinTask != null && !_spinTask.IsCompleted)
      {
        _gameView.SetSpinButtonState(AceMachineSpinButtonState.Disable);
        _stopRequested = true;
        return;
      }
      
      if (!_gameInteractor.HasSpins())
        return;
      
      Log.Info("AceMachine start spin");
      _gameView.SetSpinButtonState(AceMachineSpinButtonState.Disable);
      PlaySpinSound();
      _spinTask = SpinFlow(false)
        .Then(ResetSpinButtonState, DisposeToken)
        .Then(() => HandleSpinStop(false), DisposeToken)
        .Catch(OnError, Unit.Nothing, DisposeToken);
    }
    
    private void OnSpinButtonLongTap()
    {
      if (_spinTask != null && !_spinTask.IsCompleted)
        return;
      
      Log.Info("AceMachine start autospin");
      // Clears any stop flag left by an earlier tap so the new loop is not ended before its first
      // round.
      _stopRequested = false;
      _gameView.SetSpinButtonState(AceMachineSpinButtonState.Stop);
      PlaySpinSound();
      _gameInteractor.KeepScreenOn(_applicationState);
      _spinTask = AutoSpin()
        .Then(ResetSpinButtonState, DisposeToken)
        .Then(() => HandleSpinStop(true), DisposeToken)
        .Catch(OnError, Unit.Nothing, DisposeToken);
    }

    private Task<Unit> SpinFlow(bool autoSpin)
    {
      AddChild<AceMachineAnimationSpinPresenter>();
      AddChild<AceMachineReelsAnimationPresenter>();
      AddChild<WinLineResetPresenter>();
      // Shows the balance one lower before the spin request returns; e.g. 5 spins left shows 4,
      // and UpdateView later shows the interactor's own count.
      SetSpinBalance(_gameInteractor.SpinsLeft - 1);
      var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(DisposeToken, _closeTokenSource.Token);
      var cancellationToken = linkedTokenSource.Token;

      // The spin request uses DisposeToken only, so closing does not cancel it. UpdateCoinsBalance
      // is also chained on DisposeToken rather than the linked token, and the linked source is
      // disposed in Finally.
      return Observable.FromAsync(() => _gameInteractor.Spin(DisposeToken))
        .Then(_ => ShowEndSpinAnimation(), cancellationToken)
        .Then(() =>
        {
          _soundPlayer.ChangeVolume(SpinSoundLowVolume, SpinSoundFadeOutTime);
        }, cancellationToken)
        .Then(() =>
        {
          UpdateView(autoSpin);
        }, cancellationToken)
        .Then(() =>
        {
            AddChild<WinLineUpdatePresenter>();
        }, cancellationToken)
        .Then(_gameInteractor.UpdateCoinsBalance, DisposeToken)
        .Finally(linkedTokenSource.Dispose);
    }
    
    /// <summary>
    /// Recursive loop: each round spins, waits DelayBetweenAutoSpin, then calls itself. It returns
    /// a completed task once a stop is requested or no spins are left; e.g. with 3 spins and no tap
    /// it runs 3 rounds, and the fourth call returns at once.
    /// </summary>
    private Task<Unit> AutoSpin()
    {
      if (_stopRequested || !_gameInteractor.HasSpins())
        return Task.FromResult(Unit.Nothing);
      
      _soundPlayer.Resume(SpinSoundFadeInTime);
      return SpinFlow(true)
        .Then(async () =>
        {
          await _delayWrapper.Delay(DelayBetweenAutoSpin, default(CancellationToken));
          return Unit.Nothing;
        }, DisposeToken)
        .Then(AutoSpin, DisposeToken);
    }
    
    private void PlaySpinSound()
    {
      _soundPlayer.Play(SpinSoundFadeInTime, true);
    }

    private void StopSpinSounds()
    {
      _soundPlayer.Stop();
    }
    
    private void OnInfoButtonClicked()
    {
      AddChild<AceMachineInfoScreenPresenter>();
    }
    
    private void OnCloseButtonClicked()
    {
      // Cancels the linked token of any running spin chain before stopping sounds, resetting
      // animations and showing the winning screen.
      _closeTokenSource.Cancel();
      StopSpinSounds();
      AddChild<AceMachineAnimationResetPresenter>();

      ShowAceMachineWinningScreen();
    }
    
    private void ShowAceMachineWinningScreen()
    {
      // Stops a second winning screen when close and the out-of-spins path both reach here; this
      // presenter completes when that screen's observed task completes.
      if (_winningScreenShowing)
        return;

      _winningScreenShowing = true;
      AddChild<AceMachineWinningScreenPresenter>()
        .Observe()
        .Then(Complete, DisposeToken)
        .Catch(OnError, Unit.Nothing, DisposeToken);
    }

    private async Task<Unit> HandleSpinStop(bool autoSpin)
    {
      Log.Info(autoSpin ? "AceMachine stop autospin" : "AceMachine stop spin");
      _soundPlayer.Stop(DelayBetweenAutoSpin);
      // Only when spins have run out and the winning screen is not yet up does it wait and then
      // show it. ShowAceMachineWinningScreen checks the flag again, in case close was pressed
      // during the wait.
      if (!_gameInteractor.HasSpins() && !_winningScreenShowing)
        await _delayWrapper.Delay(DelayBeforeWinningScreen)
          .Then(ShowAceMachineWinningScreen, DisposeToken);
      return Unit.Nothing;
    }

    private async Task<Unit> ShowEndSpinAnimation()
    {
      // Awaiting Observe holds the later SpinFlow steps (volume drop, view refresh, win line)
      // until the reels' result animation presenter reports back.
      await AddChild<AceMachineReelsResultAnimationPresenter>()
        .Observe();
      return Unit.Nothing;
    }

    private void ResetSpinButtonState()
    {
      // Ready only while the interactor reports spins left, and disabled otherwise, as after the
      // last spin.
      var state = _gameInteractor.HasSpins() ? AceMachineSpinButtonState.ReadyForSpin : AceMachineSpinButtonState.Disable;
      _gameView.SetSpinButtonState(state);
    }

    private void SetSpinBalance(int value)
    {
      _gameView.SetSpinsBalance(value);
    }

    private void OnError(Exception ex)
    {
      // Stops sounds and restores the button, then shows the error presenter; GamePresenter
      // completes once that presenter's observed task completes.
      StopSpinSounds();
      ResetSpinButtonState();
      var parameters = new AceMachineErrorPresenterParameters(ex);
      AddChild<AceMachineErrorPresenter, AceMachineErrorPresenterParameters>(parameters)
        .Observe()
        .Then(Complete, DisposeToken);
    }

    private void Subscribe()
    {
      _gameView.SpinButtonClicked += OnSpinButtonClicked;
      _gameView.SpinButtonLongTap += OnSpinButtonLongTap;
      _gameView.InfoButtonClicked += OnInfoButtonClicked;
      _gameView.CloseButtonClicked += OnCloseButtonClicked;
    }

    private void UnSubscribe()
    {
      _gameView.SpinButtonClicked -= OnSpinButtonClicked;
      _gameView.SpinButtonLongTap -= OnSpinButtonLongTap;
      _gameView.InfoButtonClicked -= OnInfoButtonClicked;
      _gameView.CloseButtonClicked -= OnCloseButtonClicked;
    }
  }
}
