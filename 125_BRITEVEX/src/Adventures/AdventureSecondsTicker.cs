/*
 * Counts down to a UTC end time fixed at construction. It reports the remaining time through one
 * callback on Start and on each GameTimer tick, and calls a second callback once when the time
 * reaches zero. Stop needs a prior Start, since it uses the timer that Start creates.
 */
using System;
using Monosyne;

namespace BRITEVEX.Adventures
{
  public class AdventureSecondsTicker
  {
    private readonly DateTime _endDate;
    private readonly Action<TimeSpan> _timerUpdated;
    private readonly Action _timerFinished;
    private readonly IFramePulse _framePulse;
    private GameTimer _timer;
    private bool _isRunning;

    public AdventureSecondsTicker(IFramePulse framePulse, TimeSpan timeLeft, Action<TimeSpan> timerUpdated, Action timerFinished)
    {
      // The end is fixed here, so time passing before Start still counts: with timeLeft of 90 s
      // and Start called 10 s later, the first update reports about 80 s.
      _endDate = DateTime.UtcNow + timeLeft;
      _framePulse = framePulse;
      _timerUpdated = timerUpdated;
      _timerFinished = timerFinished;
    }

    public void Start()
    {
      if (_isRunning) return;
      _timer = new GameTimer(0f, 1000f, _framePulse);
      _isRunning = true;
      _timerUpdated(RemainingTime);
      _timer.Elapsed += OnTimerUpdated;
    }

    public void Stop()
    {
      _timer.Stop();
      _isRunning = false;
      _timer.Elapsed -= OnTimerUpdated;
    }

    private void OnTimerUpdated()
    {
      if (RemainingTime > TimeSpan.Zero)
      {
        _timerUpdated(RemainingTime);
        return;
      }
      // Stop detaches the handler before the finished callback runs, so that callback fires only
      // once per Start.
      Stop();
      _timerFinished();
    }

    private TimeSpan RemainingTime
    {
      get
      {
        var timeLeft = _endDate - DateTime.UtcNow;
        return timeLeft.TotalSeconds < 0 ? TimeSpan.Zero : timeLeft;
      }
    }
  }
}
