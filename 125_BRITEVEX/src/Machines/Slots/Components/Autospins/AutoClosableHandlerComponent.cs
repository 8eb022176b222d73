/*
 * Closes auto-closable screens on their own while autospins run. A GameTimer, created stopped, is
 * re-armed whenever the navigation stack changes and an IAutoClosable screen is on top, and it is
 * stopped when any other screen is on top. When the timer elapses, the top screen is auto-closed
 * and the timer is judged again for the screen beneath.
 */
using System;
using Monosyne;
using IAutoClosable = BRITEVEX.DynamicFont.API.IAutoClosable;
using SF.Common.Navigation;

namespace BRITEVEX.Machines.Slots.Components.Autospins
{
    public class AutoClosableHandlerComponent : SlotComponentBase
    {
        private readonly INavigationStack _navigationStack;
        
        private const double AUTO_CLOSE_TIMEOUT_SEC = 5;

        private GameTimer _timer;

        public AutoClosableHandlerComponent(INavigationStack navigationStack)
        {
            _navigationStack = navigationStack;
        }

        protected override void OnInitialize()
        {
            // 5 seconds becomes 5000 milliseconds; the timer is stopped at once, so nothing fires
            // before OnStart.
            _timer = new GameTimer((int) TimeSpan.FromSeconds(AUTO_CLOSE_TIMEOUT_SEC).TotalMilliseconds);
            _timer.Stop();
        }

        protected override void OnStart()
        {
            _timer.Start();

            _timer.Elapsed += OnAutoClose;
            _navigationStack.Updated += StartTimer;
        }

        protected override void OnStop()
        {
            _navigationStack.Updated -= StartTimer;
            _timer.Elapsed -= OnAutoClose;
            _timer.Stop();
        }
        
        /// <summary>
        /// Stop then Start resets the countdown, so each new auto-closable screen gets a full
        /// timeout; outside autospins the timer is left as it is.
        /// </summary>
        private void StartTimer()
        {
            if (!GameEnvironment.SlotState.IsAutospins)
            {
                return;
            }
        
            if (_navigationStack.Last() is IAutoClosable)
            {
                _timer.Stop();
                _timer.Start();
            }
            else
            {
                _timer.Stop();
            }
        }

        private void OnAutoClose()
        {
            if (!GameEnvironment.SlotState.IsAutospins)
            {
                return;
            }
            
            (_navigationStack.Last() as IAutoClosable)?.AutoClose();

            // Checks the stack again after closing, so another auto-closable screen underneath
            // gets its own timeout and a plain screen stops the timer.
            StartTimer();
        }
    }
}
