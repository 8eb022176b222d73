/*
 * Steps through the lines of a speech bubble, advancing on a timer, a click on the dialog or a
 * Space key press. Switching starts once the view raises StartBubbleSpeechEvent. Each switch
 * detaches all triggers and hides the bubble. It then either shows the next line and reattaches
 * the triggers or, after the last line, finishes the bubble. A single cancellation source,
 * cancelled on view disposal, ends any hide or show still running.
 */
using Monosyne.Events;
using Monosyne.Input;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.Presenters.Presenter;
using System;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.CasinoGuard.Utils.BubbleSpeechPresenter
{
    public class CasinoGuardBubbleSpeechPresenter : PresenterBase<ICasinoGuardBubbleSpeechView>
    {
        private readonly Logger Log = LogManager.Default.GetLogger();
        private readonly CountDownTimer _autoSwitchTimer;
        private readonly int _autoSwitchTimeMs;
        private readonly CancellationTokenSource _popupCts;
        /// <summary>
        /// Set on the first Space key-down and cleared on key-up, so holding Space or key repeat
        /// switches only one line.
        /// </summary>
        private bool _spaceKeyPressed;
        private int _currentDialogLine;
        
        public CasinoGuardBubbleSpeechPresenter(
            PresenterParameters parameters, 
            CasinoGuardBubbleSpeechParameters bubbleSpeechParameters,
            IDateTimeService dateTimeService
        ) : base(parameters)
        {
            _autoSwitchTimer = new CountDownTimer(
                ViewContainer.Game,
                dateTimeService,
                default,
                CountDownMode.SamplePeriod
            );
            _autoSwitchTimer.Expire += OnAutoSwitchTimerExpire;
            _autoSwitchTimeMs = bubbleSpeechParameters.AutoSwitchTimeMs;
            _popupCts = new CancellationTokenSource();
            _currentDialogLine = 0;
            
            View.StartBubbleSpeechEvent += OnStartBubbleSpeech;
        }

        protected override void OnViewDispose()
        {
            _popupCts.Cancel();
            View.StartBubbleSpeechEvent -= OnStartBubbleSpeech;
            ViewContainer.Game.Platform.Keyboard.KeyUp -= OnKeyboardKeyUp;

            DisableSwitching();
            
            base.OnViewDispose();
        }

        private void OnKeyboardKeyUp(KeyEvent keyEvent)
        {
            if (keyEvent.KeyCode == Keys.Spacebar && _spaceKeyPressed)
            {
                _spaceKeyPressed = false;
            }
        }
        
        private void OnKeyboardKeyDown(KeyEvent keyEvent)
        {
            if (keyEvent.KeyCode == Keys.Spacebar && !_spaceKeyPressed)
            {
                _spaceKeyPressed = true;
                
                OnDialogClicked();
            }
        }

        private void OnStartBubbleSpeech()
        {
            // Detached at once, so the sequence starts only on the first raise.
            View.StartBubbleSpeechEvent -= OnStartBubbleSpeech;
            // Key-up stays heard while switching is off, so a space released during the hide/show
            // animations still clears the pressed flag.
            ViewContainer.Game.Platform.Keyboard.KeyUp += OnKeyboardKeyUp;
            EnableSwitching();
        }

        /// <summary>
        /// The timer, click and key-down handlers are all attached together here and all detached
        /// together in DisableSwitching.
        /// </summary>
        private void EnableSwitching()
        {
            // The period is already in milliseconds and restarts in full after each switch.
            _autoSwitchTimer.ResetWithDuration(_autoSwitchTimeMs);
            _autoSwitchTimer.Start();
            View.DialogClickedEvent += OnDialogClicked;
            ViewContainer.Game.Platform.Keyboard.KeyDown += OnKeyboardKeyDown;
        }

        private void DisableSwitching()
        {
            _autoSwitchTimer.Stop();
            View.DialogClickedEvent -= OnDialogClicked;
            ViewContainer.Game.Platform.Keyboard.KeyDown -= OnKeyboardKeyDown;
        }

        /// <summary>
        /// As an async void handler it catches the cancellation itself; a cancel from view disposal
        /// is logged and goes no further.
        /// </summary>
        private async void OnAutoSwitchTimerExpire()
        {
            Log.Info("Auto-switching dialog");
            try
            {
                await ChangeDialogLine();
            }
            catch (OperationCanceledException e)
            {
                Log.Info($"Dialog line auto-switch canceled, stack trace = {e.StackTrace}");
            }
        }
        
        private async void OnDialogClicked()
        {
            Log.Info("Switch dialog by click");
            try
            {
                await ChangeDialogLine();
            }
            catch (OperationCanceledException e)
            {
                Log.Info($"Dialog line click-switch canceled, stack trace = {e.StackTrace}");
            }
        }

        private async Task ChangeDialogLine()
        {
            // Triggers are detached first, so a tick, click or key that arrives during the
            // animations cannot start a second switch at the same time.
            DisableSwitching();
            
            _currentDialogLine++;
            
            await View.HideBubbleSpeech(_popupCts.Token);
            // After cancellation the method stops here, without touching the view again or
            // reattaching the triggers.
            _popupCts.Token.ThrowIfCancellationRequested();

            if (_currentDialogLine < View.DialogLinesLength)
            {
                View.SetDialogText(_currentDialogLine);
                
                await View.ShowBubbleSpeech(_popupCts.Token);
                _popupCts.Token.ThrowIfCancellationRequested();
                
                EnableSwitching();
            }
            else
            {
                // Triggers stay detached after the last line; only key-up remains attached until
                // disposal.
                View.FinishBubbleSpeech();
            }
        }
    }
}
