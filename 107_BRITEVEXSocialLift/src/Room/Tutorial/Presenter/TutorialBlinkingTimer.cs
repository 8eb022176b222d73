/*
 * Runs a repeating one-second GameTimer on a frame pulse through a five-step cycle: three ticks in
 * a row raise ShowAnimation, then two silent ticks, so after Start the event fires on ticks 1, 2,
 * 3, 6, 7, 8 and so on. Stop sets a stop state and halts the timer; a tick that still arrives in
 * that state, or in any unlisted state, halts it again.
 */
using System;
using Monosyne;

namespace BRITEVEX.SocialLift.Room.Tutorial.Presenter
{
    public class TutorialBlinkingTimer : IDisposable
    {
        /// <summary>
        /// Initialised with an empty handler so raising it with no subscribers does not throw.
        /// </summary>
        public event Action ShowAnimation = () => { };

        private readonly GameTimer _timer;
        private TutorialTimerState _state;

        public TutorialBlinkingTimer(IFramePulse framePulse)
        {
            _timer = new GameTimer(1000, framePulse, GameTimer.TimerMode.Repeat);
            _timer.Elapsed += OnElapsed;
        }

        private void OnElapsed()
        {
            switch (_state)
            {
                case TutorialTimerState.Stop:
                    _timer.Stop();
                    break;
                case TutorialTimerState.First:
                    _state = TutorialTimerState.Second;
                    ShowAnimation();
                    break;
                case TutorialTimerState.Second:
                    _state = TutorialTimerState.Third;
                    ShowAnimation();
                    break;
                case TutorialTimerState.Third:
                    _state = TutorialTimerState.PauseFirst;
                    ShowAnimation();
                    break;
                case TutorialTimerState.PauseFirst:
                    _state = TutorialTimerState.PauseSecond;
                    break;
                case TutorialTimerState.PauseSecond:
                    _state = TutorialTimerState.First;
                    break;
                default:
                    _state = TutorialTimerState.Stop;
                    _timer.Stop();
                    break;
            }
        }

        public void Start()
        {
            // Resetting to First makes the very first tick after Start raise the event.
            _state = TutorialTimerState.First;
            _timer.Start();
        }

        public void Stop()
        {
            _state = TutorialTimerState.Stop;
            _timer.Stop();
        }

        public void Dispose()
        {
            // Detaches only the timer handler; ShowAnimation subscribers are left to their owners.
            _timer.Stop();
            _timer.Elapsed -= OnElapsed;
        }
    }
}
