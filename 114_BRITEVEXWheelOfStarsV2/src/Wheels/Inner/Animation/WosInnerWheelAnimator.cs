/*
 * Runs the inner wheel's spin as a chain of phases, each waiting on a view event through its own
 * TaskCompletionSource: start, loop, stop at the winning wedge, then a move of the winning wedge.
 * The loop phase ends only on a loop-finish event that arrives after SetWinningWadge has stored a
 * wedge and after the minimum-duration delay started by PlaySpinAnimation has finished. The last
 * phase puts the intermediary view under the view's root at the winning wedge and tweens it to the
 * center, one frame-pulse step at a time, through MoveAnimation. SetWinningState reaches the same
 * end placement without animation. Dispose releases any phase still waiting and detaches the view
 * handlers.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Scene.V3;
using SF.Common.Time;
using SF.Common.TinyTween;
using SF.Common.UI;
using BRITEVEX.WheelOfStarsV2.Wheels.Common.View;
using BRITEVEX.WheelOfStarsV2.Wheels.Inner.View;

namespace BRITEVEX.WheelOfStarsV2.Wheels.Inner.Animation
{
    /// <summary>
    /// Moves one node from the position it has at construction to a target with a quintic
    /// ease-in-out tween. The caller advances it each frame with MoveNext and awaits AnimatingTask
    /// to learn when it ends.
    /// </summary>
    public class MoveAnimation
    {
        private readonly AbstractNode _node;
        private readonly TaskCompletionSource<bool> _completionSource;
        private readonly Vector2Tween _tween;

        public MoveAnimation(AbstractNode node, Vector2D target, float duration)
        {
            _completionSource = new TaskCompletionSource<bool>();
            _node = node;

            var position = node.TransformModel.Position;
            _tween = new Vector2Tween();
            _tween.Start(position, target, duration, ScaleFuncs.QuinticEaseInOut);
        }       
           
        public Task AnimatingTask => _completionSource.Task;
    
        /// <summary>
        /// Advances the tween by dt and writes its current value into the node's position on every
        /// call, so the last frame lands on the tween's final value. Once the tween reports
        /// Completed, the task is completed and true is returned. dt must use the same time unit as
        /// the duration given to the constructor.
        /// </summary>
        public bool MoveNext(float dt)
        {
            _tween.Update(dt);
            
            if (_tween.State == TweenState.Completed)
            {
                _node.TransformModel.Position = _tween.CurrentValue;
                _completionSource.SetResult(true);
            }
            else
            {
                _node.TransformModel.Position = _tween.CurrentValue;
            }
                
            return AnimatingTask.IsCompleted;
        }    
    }
    
    public class WosInnerWheelAnimator : IWosInnerWheelAnimator, IDisposable
    {
        private readonly IWOSInnerWheelView _wosInnerWheelView;
        private readonly IWOSInnerWheelIntermediaryObjectView _intermediaryView;
        private readonly IFramePulse _framePulse;
        private readonly IDelayWrapper _delayWrapper;

        /// <summary>
        /// Fetched from the view at the start of each spin, and each one is sent the translucent
        /// status event.
        /// </summary>
        private ControlNode[] _wedgesForAnimation;
        /// <summary>
        /// -1 means no winning wedge has been set, and while it stays -1 the loop phase cannot end.
        /// Nothing in this class sets it back to -1 after a spin.
        /// </summary>
        private int _winningWage = -1;
        private CancellationToken _cancellationToken;
        private MoveAnimation _moveAnimation;
        /// <summary>
        /// Started at the beginning of PlaySpinAnimation. The loop handler refuses to end the loop
        /// until this task has completed.
        /// </summary>
        private Task<Unit> _minSpinDurationTask;

        private TaskCompletionSource<Unit> _startAnimationTaskSource;
        private TaskCompletionSource<Unit> _loopAnimationTaskSource;
        private TaskCompletionSource<Unit> _stopAnimationTaskSource;

        /// <summary>
        /// Minimum spin time handed to the delay wrapper. It runs alongside the start phase, so a
        /// start phase that lasts this long lets the first loop event end the loop, provided a
        /// winning wedge is set.
        /// </summary>
        private const int MinSpinDuration = 1000;
        /// <summary>
        /// Pause handed to the delay wrapper between the stop phase and the winning wedge starting
        /// to move.
        /// </summary>
        private const int DelayBeforeWadgeMovementAnimation = 500;

        private UIControlV3 _moveNode;

        public WosInnerWheelAnimator(IWOSInnerWheelView wosInnerWheelView, Game game, IDelayWrapper delayWrapper,
            IWOSInnerWheelIntermediaryObjectView intermediaryView)
        {
            // Only the frame pulse is kept from the game, and it later drives the move tween.
            _framePulse = game.FramePulse;
            _wosInnerWheelView = wosInnerWheelView;
            _intermediaryView = intermediaryView;
            _delayWrapper = delayWrapper;
        }

        public async Task<Unit> PlaySpinAnimation(CancellationToken cancellationToken)
        {
            // The timer starts before the start phase, so time spent in the start phase counts
            // toward the minimum.
            _minSpinDurationTask = GetDurationTask(MinSpinDuration);
            
            await StartSpinAnimation();
            // Cancellation is checked only between phases, so a running phase is not cut short.
            // After the stop phase there is no check, and the winning move runs regardless.
            if (cancellationToken.IsCancellationRequested) return Unit.Nothing;

            await LoopSpinAnimation();
            if (cancellationToken.IsCancellationRequested) return Unit.Nothing;
            
            await StopSpinAnimation();
            
            await ShowWinningWadgeAnimation();

            return Unit.Nothing;
        }

        private async Task<Unit> LoopSpinAnimation()
        {
            _loopAnimationTaskSource = new TaskCompletionSource<Unit>();
            // Subscribed before the loop starts so no loop-finish event is missed. The handler
            // stays attached across loop rounds until its conditions hold.
            _wosInnerWheelView.OnFinishInnerWheelLoopAnimation += OnFinishInnerWheelLoopAnimationHandler;
            _wosInnerWheelView.StartInnerWheelLoopAnimation();

            await _loopAnimationTaskSource.Task;

            return Unit.Nothing;
        }

        private async Task<Unit> StartSpinAnimation()
        {
            _startAnimationTaskSource = new TaskCompletionSource<Unit>();
            _wosInnerWheelView.OnEndInnerWheelStartAnimation += OnEndInnerWheelSpinAnimationHandler;

            _wedgesForAnimation = _wosInnerWheelView.GetWedgesForAnimation();
            _wosInnerWheelView.StartInnerWheelSpinAnimation();

            for (var i = 0; i < _wedgesForAnimation.Length; i++)
            {
                _wedgesForAnimation[i].StateMachine.SendEvent(new ParamEvent<string>("statusTranslucent"));
            }

            await _startAnimationTaskSource.Task;
            return Unit.Nothing;
        }

        private void OnEndInnerWheelSpinAnimationHandler()
        {
            // Unsubscribes first so the handler runs at most once per subscription. The
            // IsCompleted check keeps SetResult from throwing InvalidOperationException on a
            // source that is already completed.
            _wosInnerWheelView.OnEndInnerWheelStartAnimation -= OnEndInnerWheelSpinAnimationHandler;
            
            if(_startAnimationTaskSource.Task.IsCompleted) return;

            _startAnimationTaskSource.SetResult(Unit.Nothing);
        }

        private void OnFinishInnerWheelLoopAnimationHandler()
        {
            // An early return leaves the handler attached, so each later loop-finish event checks
            // again. Example: with a wedge set after 400 against the 1000 minimum, events before
            // the delay ends are ignored, and the first event after it ends the loop.
            if (_winningWage == -1) return;
            
            if(_minSpinDurationTask != null && !_minSpinDurationTask.IsCompleted) return;
            
            _wosInnerWheelView.OnFinishInnerWheelLoopAnimation -= OnFinishInnerWheelLoopAnimationHandler;

            if (_loopAnimationTaskSource.Task.IsCompleted) return;
            _loopAnimationTaskSource.SetResult(Unit.Nothing);
        }

        private Task<Unit> StopSpinAnimation()
        {
            _stopAnimationTaskSource = new TaskCompletionSource<Unit>();
            // Attached before StartStopInnerWheel so an end event raised during that call is still
            // caught.
            _wosInnerWheelView.OnInnerWheelStopAnimationEnd += OnInnerWheelStopAnimationEndHandler;

            _wosInnerWheelView.StartStopInnerWheel(_winningWage);

            return _stopAnimationTaskSource.Task;
        }

        private void OnInnerWheelStopAnimationEndHandler()
        {
            _wosInnerWheelView.OnInnerWheelStopAnimationEnd -= OnInnerWheelStopAnimationEndHandler;
            
            if (_stopAnimationTaskSource.Task.IsCompleted) return;
            
            _stopAnimationTaskSource.SetResult(Unit.Nothing);
        }

        public void SetWinningWadge(int winningWage)
        {
            _winningWage = winningWage;
        }

        private void OnMovementAnimationFrameHandler(float deltaTime)
        { 
            // The bool from MoveNext is ignored here. ShowWinningWadgeAnimation watches for
            // completion through AnimatingTask instead.
            _moveAnimation.MoveNext(deltaTime);
        }

        private async Task<Unit> ShowWinningWadgeAnimation()
        {
            await _delayWrapper.Delay(DelayBeforeWadgeMovementAnimation);

            var currentTopRoot = _wosInnerWheelView.GetRootViewNode();
            var targetNode = _wosInnerWheelView.GetRootNode(_winningWage);

            // The intermediary view must be a UIControlV3. Otherwise the as-cast yields null and
            // the next line throws NullReferenceException.
            var interObject = _intermediaryView as UIControlV3;
            _moveNode = interObject;
            interObject.DrawOrder = 999;
            currentTopRoot.AddChild(interObject);
            // The node is reparented under the view's root before SetPosition uses the winning
            // wedge's root node, so the tween begins from wherever SetPosition leaves it.
            _intermediaryView.SetPosition(targetNode);
            var center = _wosInnerWheelView.GetCenterNode();

            // The tween captures the node's position now, after SetPosition, and heads for the
            // center node's position over 2000, in the same unit as the frame pulse's delta.
            _moveAnimation = new MoveAnimation(interObject, center.TransformModel.Position, 2000);
            _framePulse.FramePulsate += OnMovementAnimationFrameHandler;
            
            await _moveAnimation.AnimatingTask;

            // Detached after the await so the finished tween gets no further per-frame updates.
            _framePulse.FramePulsate -= OnMovementAnimationFrameHandler;

            _wosInnerWheelView.StarHitStar();
            
            _wosInnerWheelView.PlayScaleAnimation();

            return Unit.Nothing;
        }

        public void Dispose()
        {
            // Completing a pending source lets a suspended PlaySpinAnimation resume instead of
            // waiting forever. The source is then dropped.
            if (_loopAnimationTaskSource != null && !_loopAnimationTaskSource.Task.IsCompleted)
            {
                _loopAnimationTaskSource?.SetResult(Unit.Nothing);
                _loopAnimationTaskSource = null;           
            }

            if (_startAnimationTaskSource != null && !_startAnimationTaskSource.Task.IsCompleted)
            {
                _startAnimationTaskSource?.SetResult(Unit.Nothing);
                _startAnimationTaskSource = null;
            }

            if (_stopAnimationTaskSource != null && !_stopAnimationTaskSource.Task.IsCompleted)
            {
                _stopAnimationTaskSource?.SetResult(Unit.Nothing);
                _stopAnimationTaskSource = null;
            }

            // All three view handlers are detached, whichever phase was in progress.
            _wosInnerWheelView.OnEndInnerWheelStartAnimation -= OnEndInnerWheelSpinAnimationHandler;
            _wosInnerWheelView.OnFinishInnerWheelLoopAnimation -= OnFinishInnerWheelLoopAnimationHandler;
            _wosInnerWheelView.OnInnerWheelStopAnimationEnd -= OnInnerWheelStopAnimationEndHandler;
        }

        private async Task<Unit> GetDurationTask(int duration)
        {
            await _delayWrapper.Delay(duration);
            return Unit.Nothing;
        }

        /// <summary>
        /// Reaches the end state of the winning move with no delay or tween: the node is set
        /// straight to the center position, and HitSuperStar runs in place of StarHitStar and the
        /// scale animation. The stored winning wedge is left unchanged.
        /// </summary>
        public void SetWinningState(int winWegdeIndex)
        {
            var currentTopRoot = _wosInnerWheelView.GetRootViewNode();
            var targetNode = _wosInnerWheelView.GetRootNode(winWegdeIndex);

            var interObject = _intermediaryView as UIControlV3;
            _moveNode = interObject;
            interObject.DrawOrder = 999;
            currentTopRoot.AddChild(interObject);
            _intermediaryView.SetPosition(targetNode);
            var center = _wosInnerWheelView.GetCenterNode();
            interObject.TransformModel.Position = center.TransformModel.Position;
            _wosInnerWheelView.HitSuperStar();
        }

        /// <summary>
        /// Only works after ShowWinningWadgeAnimation or SetWinningState has set the move node.
        /// </summary>
        public Task<Unit> HideMoveNode()
        {
            _moveNode.Hidden = true;
            
            // The hide happens synchronously, so a task that is already completed is returned.
            return Task.FromResult(Unit.Nothing);
        }
    }
}
