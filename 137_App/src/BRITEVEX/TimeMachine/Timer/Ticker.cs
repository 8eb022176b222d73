using System;
using BRITEVEX.TimeMachine.Timer.Contracts;
using Monosyne;

namespace BRITEVEX.TimeMachine.Timer
{
    /// <summary>
    /// Elapsed every second between Start and Stop, on the game thread (the engine's timer).
    /// </summary>
    public class Ticker : ITicker
    {
        private readonly GameTimer _timer = new GameTimer(1000);

        public Ticker()
        {
            _timer.Elapsed += () => Elapsed?.Invoke();
        }

        public void Start() => _timer.Start();

        public void Stop() => _timer.Stop();

        public event Action Elapsed;
    }
}
