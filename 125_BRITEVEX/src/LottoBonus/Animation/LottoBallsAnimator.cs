/*
 * Runs the lotto draw animation over a list of ball nodes and completes when the finish container
 * reports that it is done. Animate wraps each ball's TextAnimation child in an AnimatingBall and
 * starts it from the ShowStart state's enter action. After a fixed wait it stops the winning
 * balls. Each winner, at its next landing, sends ShowEmpty to its node, and the first winner also
 * sends ShowWin to the finish container. The task returns when a FinishBallDone event arrives
 * carrying the winner count. Stop lets all balls end at their next landing.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Events;
using Monosyne.Events.Filters;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Nito.AsyncEx;
using SF.Common;
using SF.Common.Utils; 

namespace BRITEVEX.LottoBonus.Animation
{
    public class LottoBallsAnimator
    {
        private const string ShowStartKey = "ShowStart";

        private const string ShowEmptyKey = "ShowEmpty";

        private const string TextAnimationKey = "TextAnimation";

        private const string ShowDynamicKey = "ShowDynamic";

        private const string ShowWinKey = "ShowWin";

        private const double TextAnimationDuration = 900; //milliseconds

        private const int AnimationTime = 6000; //milliseconds

        private readonly List<ControlNode> _animatingBalls;
        private readonly AnimatorConfiguration _configuration;
        private readonly ControlNode _finishBallsContainer;
        private readonly float _scale;
        private readonly float _sphereR;
        private readonly float _worldSphereX;
        private readonly float _worldSphereY;
        /// <summary>
        /// This task is completed only by the event filter added in InitializeFinishBallsAnimation,
        /// and Animate awaits it last.
        /// </summary>
        private readonly TaskCompletionSource _finishBallAnimCompletionSource;

        /// <summary>
        /// Filled in the same order as _animatingBalls, so one index refers to the same ball in
        /// both lists.
        /// </summary>
        private readonly List<AnimatingBall> _balls;

        public LottoBallsAnimator(List<ControlNode> animatingBalls, AnimatorConfiguration configuration, ControlNode finishBallsContainer, float scale, float sphereR, float worldSphereX, float worldSphereY)
        {
            _animatingBalls = animatingBalls;
            _configuration = configuration;
            _finishBallsContainer = finishBallsContainer;
            _scale = scale;
            _sphereR = sphereR;
            _worldSphereX = worldSphereX;
            _worldSphereY = worldSphereY;
            _balls = new List<AnimatingBall>();
            _finishBallAnimCompletionSource = new TaskCompletionSource();
        }
    
        public async Task Animate(List<int> winBallIndexes)
        {
            var random = new Random();

            foreach (var ball in _animatingBalls)
            {
                var textNode = ball.FindById<ControlNode>(TextAnimationKey);

                // The ball radius is half the larger side of the text bounds, scaled. Example:
                // 40×30 bounds at scale 1.5 give 30.
                var ballR = (_scale*Math.Max(textNode.BoundingRect.Width, textNode.BoundingRect.Height))*0.5f;
                var animatingBall = new AnimatingBall(textNode, _configuration, _worldSphereX, _worldSphereY, _sphereR, ballR, random);
                var state = ball.StateMachine.FindStateById<AbstractState>(ShowStartKey);
                // The handler is attached before ShowStart is sent, so motion begins when the
                // state's enter action finishes. A random delay of up to 900 ms then staggers the
                // switch of the second TextAnimation node to ShowDynamic.
                state.EnterAction.Done += async () =>
                {
                    animatingBall.Start();
                    await GameTimer.Wait(Convert.ToInt32(TextAnimationDuration*random.NextDouble()), ball.FramePulse);
                    var textDynamicNode = ball.FindAllById<ControlNode>(TextAnimationKey);
                    if (textDynamicNode.Count > 1)
                    {
                        textDynamicNode[1].StateMachine.SendEvent(new ParamEvent<string>(ShowDynamicKey));
                    }
                };
                ball.StateMachine.SendEvent(new ParamEvent<string>(ShowStartKey));
                _balls.Add(animatingBall);
            }

            // The wait uses the first ball's frame pulse, so the list needs at least one ball.
            await GameTimer.Wait(AnimationTime, _animatingBalls[0].FramePulse);

            InitializeFinishBallsAnimation(winBallIndexes);

            await _finishBallAnimCompletionSource.Task;
        }

        private void InitializeFinishBallsAnimation(IReadOnlyList<int> winBallIndexes)
        {
            // The filter is added before any winner is stopped, so the completion event cannot be
            // missed. Three winners give the event name FinishBallDone3; with no winners, no ball
            // is stopped and the wait is for FinishBallDone0.
            _finishBallsContainer.EventFilters.Add(new EventFilterByEventName($"FinishBallDone{winBallIndexes.Count}", () =>
            {
                _finishBallAnimCompletionSource.SetResult();
            }));
            foreach (var winBallIndex in winBallIndexes)
            {
                _balls[winBallIndex].OnStop += ab =>
                {
                    // IndexOf maps the stopped AnimatingBall back to its scene node.
                    var index = _balls.IndexOf(ab);
                    _animatingBalls[index].StateMachine.SendEvent(new ParamEvent<string>(ShowEmptyKey));
                    // Only the first listed winner triggers ShowWin, so it plays once, however
                    // many winners there are.
                    if (index == winBallIndexes[0] && _finishBallsContainer != null)
                    {
                        _finishBallsContainer.StateMachine.SendEvent(new ParamEvent<string>(ShowWinKey));
                    }
                };
                // Stop does not halt the ball at once: OnStop fires at its next floor landing, and
                // the handler above runs then.
                _balls[winBallIndex].Stop();
            }
        }

        /// <summary>
        /// Non-winning balls keep bouncing until this is called; each then ends at its own next
        /// landing.
        /// </summary>
        public void Stop()
        {
            foreach (var ball in _balls)
            {
                ball.Stop();
            }
        }
    }
}
