/*
 * Switches one pool row of a popup between showing a prize amount and showing a winner, with
 * fade-in and fade-out transitions between them. SetPrize and ShowWinner start a transition only
 * when no fade is running and no hide timer is pending. Otherwise SetPrize just updates the amount
 * text and ShowWinner does nothing. GoToState runs the visual callback for the new state. The Done
 * events of the two fade actions and an optional countdown timer then chain the later steps: a
 * fade-in leads to the static winner or straight to a fade-out, and a fade-out ends in Prize.
 */
using System;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;

namespace BRITEVEX.Jackpot.UI
{
    internal class EligibilityPopupPoolElement
    {
        #region Target enum

        /// <summary>
        /// Where the element should end up once the current fade finishes; WinnerFadeInActionDone
        /// reads it to pick the next state.
        /// </summary>
        private enum Target
        {
            StaticWinner,
            WinnerFadeOut,
            Prize
        }

        #endregion

        /// <summary>
        /// Countdown length handed to the hide timer when ShowWinner is asked to hide the winner
        /// automatically.
        /// </summary>
        private const float HideNewWinnerAfter = 4000f;
        private readonly GameTimer _timer;
        private readonly BitmapTextNode _prizeNode;
        private readonly BitmapTextNode _poolNode;
        private readonly Action _winnerFadeIn;
        private readonly Action _staticWinner;
        private readonly Action _prize;
        private readonly Action _winnerFadeOut;
        /// <summary>
        /// Starts as Prize, so a first SetPrize does not trigger a fade-out.
        /// </summary>
        private EligibilityPopupPoolElementState _state;
        private Target _target;
        /// <summary>
        /// True from a timed ShowWinner until the timer elapses; while it is set, PlayingAnimation
        /// blocks every other transition.
        /// </summary>
        private bool _onTimer;

        public long LastWinnerShownTimestamp;

        public EligibilityPopupPoolElement(
            BitmapTextNode prizeSceneObject,
            BitmapTextNode poolSceneObject,
            Action winnerFadeIn,
            Action staticWinner,
            Action prize,
            Action winnerFadeOut,
            AbstractIntervalAction winnerFadeInAction,
            AbstractIntervalAction winnerFadeOutAction)
        {
            _prizeNode = prizeSceneObject;
            _poolNode = poolSceneObject;
            _winnerFadeOut = winnerFadeOut;
            _winnerFadeIn = winnerFadeIn;
            _staticWinner = staticWinner;
            _prize = prize;
            _state = EligibilityPopupPoolElementState.Prize;

            // These Done handlers advance the state machine; without them a finished fade would
            // leave the element in a fading state.
            winnerFadeInAction.Done += WinnerFadeInActionDone;
            winnerFadeOutAction.Done += WinnerFadeOutActionDone;

            _timer = new GameTimer(HideNewWinnerAfter, GameTimer.TimerMode.CountDown);
        }

        public void SetPoolName(string name)
        {
            _poolNode.TextLineRenderer.Text = name.ToUpperInvariant();
        }

        public void SetPrize(double prize)
        {
            // The text is set even when ShowPrize declines to transition, so the amount stays
            // current behind a winner display.
            ShowPrize();
            _prizeNode.TextLineRenderer.Text = prize.ToCommaSeparatedString();
        }

        private void ShowPrize()
        {
            if (_state == EligibilityPopupPoolElementState.Prize)
            {
                return;
            }

            // Example: from StaticWinner with no timer pending, this starts the fade-out, and its
            // Done handler later switches to Prize.
            if (!PlayingAnimation)
            {
                _target = Target.Prize;
                GoToState(EligibilityPopupPoolElementState.WinnerFadingOut);
            }
        }

        public void ShowWinner(bool noAnimation, bool hideOnTimer)
        {
            if (_state == EligibilityPopupPoolElementState.StaticWinner)
            {
                return;
            }

            if (!PlayingAnimation)
            {
                _target = Target.StaticWinner;
                GoToState(noAnimation ? EligibilityPopupPoolElementState.StaticWinner : EligibilityPopupPoolElementState.WinnerFadingIn);
                // The timer flag is set after GoToState, so the winner callback itself runs at
                // once instead of being marshalled.
                if (hideOnTimer)
                {
                    _timer.ResetTo(HideNewWinnerAfter);
                    _timer.Start();
                    _onTimer = true;
                    _timer.Elapsed += OnTimerElapsed;
                }
            }
        }

        private void GoToState(EligibilityPopupPoolElementState state)
        {
            Action action;
            switch (state)
            {
                case EligibilityPopupPoolElementState.Prize:
                    action = _prize;
                    break;
                case EligibilityPopupPoolElementState.WinnerFadingIn:
                    action = _winnerFadeIn;
                    break;
                case EligibilityPopupPoolElementState.StaticWinner:
                    action = _staticWinner;
                    break;
                case EligibilityPopupPoolElementState.WinnerFadingOut:
                    action = _winnerFadeOut;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("state", state, null);
            }

            // PlayingAnimation still reflects the old state here, so a callback triggered from a
            // fade's Done handler, while the state is still a fading one, is deferred rather than
            // run inside that handler.
            if (PlayingAnimation)
            {
                // context switch after the current one to have everything correctly calculated
                ContextMarshaller.MarshalAsync(_poolNode.Game, action);
            }
            else
            {
                action();
            }
            // The state is recorded even when the callback was only queued.
            _state = state;
        }

        private bool PlayingAnimation
        {
            get { return _state == EligibilityPopupPoolElementState.WinnerFadingIn || _state == EligibilityPopupPoolElementState.WinnerFadingOut || _onTimer; }
        }

        private void WinnerFadeInActionDone()
        {
            switch (_target)
            {
                case Target.StaticWinner:
                    GoToState(EligibilityPopupPoolElementState.StaticWinner);
                    break;
                case Target.WinnerFadeOut:
                // If the hide timer elapsed during the fade-in, OnTimerElapsed set the target to
                // Prize but could not start a fade, so the winner fades out here instead of
                // resting as static.
                case Target.Prize:
                    GoToState(EligibilityPopupPoolElementState.WinnerFadingOut);
                    break;
            }
        }

        private void WinnerFadeOutActionDone()
        {
            GoToState(EligibilityPopupPoolElementState.Prize);
        }

        /// <summary>
        /// Example: the timer elapses while StaticWinner is shown; the flag is cleared, nothing
        /// else is playing, so the fade-out starts, and the handler is detached so the next timed
        /// ShowWinner can attach it again without a duplicate.
        /// </summary>
        private void OnTimerElapsed()
        {
            _target = Target.Prize;
            // Cleared before the PlayingAnimation check, so only a running fade holds the fade-out
            // back.
            _onTimer = false;
            if (!PlayingAnimation)
            {
                GoToState(EligibilityPopupPoolElementState.WinnerFadingOut);
            }

            _timer.Elapsed -= OnTimerElapsed;
        }
    }
}
