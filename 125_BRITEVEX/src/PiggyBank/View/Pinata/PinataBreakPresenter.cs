/*
 * Runs a click-driven break sequence: five piggy steps and then two pinata steps, each calling one
 * view animation. Break runs the first step at once and returns a task. Each later step is run by
 * DoNextStep when the piggy button is clicked, and after the fifth step, when the pinata button is
 * clicked. After the last step, the reward text counts from the piggy reward up to the total, and
 * the close, back and piggy buttons are armed. CompleteFlow fades to black, and the task completes
 * only when that fade finishes. Cancel, Dispose and view disposal also end the flow.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using BRITEVEX.PiggyBank.API.Model;
using BRITEVEX.PiggyBank.View.Utils;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.PiggyBank.View.Pinata
{
    public class PinataBreakPresenter : PresenterBase<IPiggyPinataBreakAnimation>, IPigBreakAnimator, IDisposable
    {
        const float BalanceUpdateTime = 1000;
        
        readonly Action[] _breakSteps;

        int _currentStep;

        TaskCompletionSource<Unit> _breakTask;
        ProgressAnimator _balanceAnimator;

        double _piggyReward;
        double _totalReward;
        bool _isPinataFull;

        public PinataBreakPresenter(PresenterParameters parameters) : base(parameters)
        {
            // The order here is the order on screen. PiggyStep1 makes piggy clicks advance,
            // PiggyStep5 moves advancing to the pinata button, and PinataStep2 removes it.
            _breakSteps = new Action[7]
            {
                PiggyStep1, PiggyStep2, PiggyStep3, PiggyStep4, PiggyStep5, PinataStep1, PinataStep2
            };

            // Created here so a task exists even if the view is disposed before Break is called.
            _breakTask = new TaskCompletionSource<Unit>();
        }

        public void Dispose()
        {
            CompleteFlow();
        }

        /// <summary>
        /// Must run before Break for the reward text and the full-pinata resets to use real values.
        /// The piggy reward is the piggy's promotion balance, and the final amount is the model's
        /// total coins.
        /// </summary>
        public void SetRewards(TwoPiggiesModel piggyModel)
        {
            _piggyReward = piggyModel.GetModel(PiggyType.Piggy).PromotionBalance;
            _totalReward = piggyModel.TotalCoins;
            _isPinataFull = piggyModel.GetModel(PiggyType.Pinata).IsFull;
        }

        /// <summary>
        /// Each call replaces the task and restarts from the first step, which runs at once.
        /// </summary>
        public Task Break()
        {
            _breakTask = new TaskCompletionSource<Unit>();
            _currentStep = 0;
            
            DoNextStep();

            return _breakTask.Task;
        }

        public void Cancel()
        {
            CompleteFlow();
        }

        /// <summary>
        /// The index moves forward only after a step has run, so the first click after Break runs
        /// step index 1.
        /// </summary>
        void DoNextStep()
        {
            if (_currentStep < _breakSteps.Length)
            {
                _breakSteps[_currentStep]();
                _currentStep++;
            }
            else
            {
                CompleteFlow();
            }
        }

        void PiggyStep1()
        {
            View.PigBreak1();
            View.PiggyButton.Clicked += DoNextStep;
            UpdatePinataIfFull();
        }

        void PiggyStep2()
        {
            // Stops the hand animation when its loop first finishes, then detaches itself.
            View.HandAnimationLoopFinished += StopHandAnimationLoop;
            View.PigBreak2();
            UpdatePinataIfFull();
        }
        
        void PiggyStep3()
        {
            View.PigBreak3();
            UpdatePinataIfFull();
        }

        void PiggyStep4()
        {
            View.PigBreak4();
            UpdatePinataIfFull();
        }

        void PiggyStep5()
        {
            // Detaches the stop handler here, because the loop may not have finished during the
            // earlier steps.
            View.HandAnimationLoopFinished -= StopHandAnimationLoop;
            View.PigBreak5();
            UpdatePinataIfFull();
            View.RewardText.TextRenderer.Text = _piggyReward.ToCommaSeparatedString();
            View.PiggyButton.Clicked -= DoNextStep;
            // From here on, only pinata clicks move the sequence forward.
            View.PinataButton.Clicked += DoNextStep;
        }

        void PinataStep1()
        {
            View.HandAnimationLoopFinished += StopHandAnimationLoop;
            View.PinataBreak1();
            UpdatePinataIfFull();
        }

        void PinataStep2()
        {
            View.PinataBreak2();
            View.PinataButton.Clicked -= DoNextStep;
            // The reward count starts when the reward text's jump begins, and closing becomes
            // possible only after the jump ends.
            View.RewardTextJumpStarted += TweenRewardTextValue;
            View.RewardTextJumpEnded += EnableClosing;
        }

        void TweenRewardTextValue()
        {
            View.RewardTextJumpStarted -= TweenRewardTextValue;
            // Counts from the piggy reward to the total. For example, a piggy reward of 2,000 and
            // a total of 5,000 show rising values from 2,000 to 5,000 over BalanceUpdateTime.
            _balanceAnimator = new ProgressAnimator(View.FramePulse, _piggyReward,
                coins => View.RewardText.TextRenderer.Text = coins.ToCommaSeparatedString(), null, null, false);
            _balanceAnimator.Animate(_piggyReward, _totalReward, BalanceUpdateTime);
        }

        void EnableClosing()
        {
            View.RewardTextJumpEnded -= EnableClosing;
            View.ShowCloseButton();
            View.PiggyButton.Clicked += CompleteFlow;
            View.CloseButton.Clicked += CompleteFlow;
            View.BackPressed += CompleteFlow;
        }

        /// <summary>
        /// Keeps a single fade handler attached. TrySetResult makes repeated completions harmless.
        /// </summary>
        void CompleteFlow()
        {
            View.PiggyButton.Clicked -= CompleteFlow;
            View.CloseButton.Clicked -= CompleteFlow;
            View.BackPressed -= CompleteFlow;
            View.FadeFinished -= OnFadeFinished;
            View.FadeFinished += OnFadeFinished;
            View.FadeToBlack();
        }

        void OnFadeFinished()
        {
            View.FadeFinished -= OnFadeFinished;
            _breakTask.TrySetResult(Unit.Nothing);
        }

        void StopHandAnimationLoop()
        {
            View.HandAnimationLoopFinished -= StopHandAnimationLoop;
            View.StopHandAnimation();
        }

        /// <summary>
        /// Called on every break step, so a full pinata's indication is reset each time a step
        /// runs.
        /// </summary>
        void UpdatePinataIfFull()
        {
            if (_isPinataFull)
                View.ResetPinataFullIndication();
        }

        /// <summary>
        /// Removes every handler that any step may have attached. It then completes the task so
        /// that a caller awaiting Break is released when the view goes away mid-sequence.
        /// </summary>
        protected override void OnViewDispose()
        {
            View.RewardTextJumpStarted -= TweenRewardTextValue;
            View.RewardTextJumpEnded -= EnableClosing;
            View.PinataButton.Clicked -= DoNextStep;
            View.PiggyButton.Clicked -= DoNextStep;
            View.PiggyButton.Clicked -= CompleteFlow;
            View.CloseButton.Clicked -= CompleteFlow;
            View.BackPressed -= CompleteFlow;
            View.HandAnimationLoopFinished -= StopHandAnimationLoop;
            View.FadeFinished -= OnFadeFinished;
            _balanceAnimator.DisposeIfNotNull();
            _breakTask.TrySetResult(Unit.Nothing);
        }
    }
}
