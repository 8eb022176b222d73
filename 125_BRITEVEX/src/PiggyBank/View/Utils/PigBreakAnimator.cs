/*
 * Runs the piggy bank break animation on a popup as two step sequences: an automatic one driven by
 * timed waits and a manual one advanced by the popup's BreakPiggyBank event. Break subscribes to
 * that event, starts the automatic loop and waits until either sequence reaches its final break
 * step, which completes a shared TaskCompletionSource. The first tap stops the automatic loop.
 * Automatic steps 3 to 5 set the manual step counter, so a tap continues the manual sequence from
 * the stage the automatic one reached. Cancel stops both sequences and cancels the waiting Break.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.PiggyBank.API.Model;

namespace BRITEVEX.PiggyBank.View.Utils
{
    public class PigBreakAnimator : IPigBreakAnimator, IDisposable
    {
        private readonly BuyBreakPiggyBankPopup _popup;
        /// <summary>
        /// Completed by whichever sequence breaks the pig first, or canceled by Cancel. The Try
        /// methods make any second completion a no-op.
        /// </summary>
        private readonly TaskCompletionSource<Unit> _breakTcs;

        private readonly CancellationTokenSource _cts;
        private int _autoStep;
        private int _manualStep;

        private bool _inAutoStep;
        private bool _inManualStep;
        /// <summary>
        /// Created in AutoflowRun and canceled by the first tap, so it stops only the automatic
        /// loop, while _cts stops everything.
        /// </summary>
        private CancellationTokenSource _autoAnimationCts;

        public PigBreakAnimator(BuyBreakPiggyBankPopup popup)
        {
            _popup = popup;
            _breakTcs = new TaskCompletionSource<Unit>();
            _cts = new CancellationTokenSource();
        }
        
        

        public void SetRewards(TwoPiggiesModel piggyModel)
        {
            
        }

        public async Task Break()
        {
            _popup.BreakPiggyBank += OnBreakPiggyBank;

            try
            {
                _popup.Hide();
                AutoflowRun();
                // Throws a cancellation exception if Cancel runs first; the finally still removes
                // the tap handler.
                await _breakTcs.Task;
            }
            finally
            {
                _popup.BreakPiggyBank -= OnBreakPiggyBank;
            }
        }

        public void Cancel()
        {
            _cts.Cancel();
            _breakTcs.TrySetCanceled();
        }

        /// <summary>
        /// Fire-and-forget loop that checks its tokens only after each step's wait ends, so after a
        /// tap the current automatic wait still finishes before the loop exits. After step 5 the
        /// counter is 6 and the loop stops.
        /// </summary>
        public async void AutoflowRun()
        {
            _autoAnimationCts = new CancellationTokenSource();
            var autoToken = _autoAnimationCts.Token;
            var token = _cts.Token;
            
            do
            {
                await AutoStep();

                if (_autoStep >= 6) break;

                if (autoToken.IsCancellationRequested)
                {
                    break;
                }
            }
            while (!token.IsCancellationRequested);
        }

        private void OnBreakPiggyBank()
        {
            // Only the first tap cancels the automatic loop and resets the arm; later taps go
            // straight to the manual step.
            if (!_autoAnimationCts.Token.IsCancellationRequested)
            {
                _autoAnimationCts.Cancel();
                _popup.Arm_Default();
            }

            if (!_cts.Token.IsCancellationRequested)
            {
                ManualStep();
            }
        }

        private async Task AutoStep()
        {
            if (_inAutoStep)
            {
                return;
            }
            _inAutoStep = true;
            try
            {
                // The counter is read and then advanced, so steps 0, 1 and 2 each play the arm
                // animation with a wait of 8000, and step 3 runs on the fourth call.
                var step = _autoStep;
                _autoStep++;
                switch (step)
                {
                    //pig default
                    case 0:
                    case 1:
                    case 2:
                        _popup.Arm_Anim();
                        await Monosyne.GameTimer.Wait(8000, _popup.FramePulse);
                        break;
                    //pig auto step1
                    case 3:
                        //to be able to cancel by tap
                        _manualStep = 1;
                        _popup.Pig_Anim2st();
                        await Monosyne.GameTimer.Wait(2000, _popup.FramePulse);
                        break;
                    //pig auto step2
                    case 4:
                        _manualStep = 2;
                        _popup.Pig_Anim3st();
                        await Monosyne.GameTimer.Wait(2000, _popup.FramePulse);
                        break;
                    //pig auto step3
                    case 5:
                        // Pushes the manual counter past its last case and removes the tap
                        // handler, so taps during the final break do nothing.
                        _manualStep = 3;
                        _popup.BreakPiggyBank -= OnBreakPiggyBank;
                        _popup.SetSoundMode(false);
                        _popup.Vibrate();
                        _popup.Pig_Flyingst();
                        _popup.PigRoot_Schow();
                        _popup.InstrTxt_HideStatic();
                        _popup.CloseBtn_HideBtn();
                        _popup.UpdateWaitingText();
                        await Monosyne.GameTimer.Wait(8000, _popup.FramePulse);
                        _breakTcs.TrySetResult(Unit.Nothing);
                        break;
                }
            }
            finally
            {
                _inAutoStep = false;
            }
        }

        private async void ManualStep()
        {
            // Taps that arrive during a manual wait of 300 are dropped and do not advance the
            // counter.
            if (_inManualStep)
            {
                return;
            }
            _inManualStep = true;
            try
            {
                // For example, if automatic step 4 has already set the counter to 2, the next tap
                // runs the final break at case 2. A counter of 3 or more matches no case.
                var step = _manualStep;
                _manualStep++;
                switch (step)
                {
                    //pig manual step1
                    case 0:
                        _popup.Pig_Anim2();
                        await Monosyne.GameTimer.Wait(300, _popup.FramePulse);
                        break;
                    //pig manual step2
                    case 1:
                        _popup.Pig_Anim3();
                        await Monosyne.GameTimer.Wait(300, _popup.FramePulse);
                        break;
                    //pig manual step3
                    case 2:
                        _popup.BreakPiggyBank -= OnBreakPiggyBank;
                        _popup.SetSoundMode(false);
                        _popup.Vibrate();
                        _popup.Pig_Flying();
                        _popup.PigRoot_Schow();
                        _popup.InstrTxt_HideStatic();
                        _popup.CloseBtn_HideBtn();
                        _popup.UpdateWaitingText();
                        await Monosyne.GameTimer.Wait(8000, _popup.FramePulse);
                        _breakTcs.TrySetResult(Unit.Nothing);
                        break;
                    }
            }
            finally
            {
                _inManualStep = false;
            }
        }

        /// <summary>
        /// _autoAnimationCts is null if Break never started the automatic loop.
        /// </summary>
        public void Dispose()
        {
            _autoAnimationCts?.Dispose();
            _cts.Dispose();
        }
    }
}
