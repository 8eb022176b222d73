/*
 * Timer that accumulates frame times from a frame pulse while it is both started and active. Pause
 * and Resume only detach and attach the handler, and Stop also clears the started flag.
 */
namespace BRITEVEX.Machines.Utils {
  using System;

  using Monosyne;

  public class ControllableTimer {
    private readonly IFramePulse _framePulse;

    public double ElapsedTime {
      get {
        return _elapsedTime;
      }
    }

    private double _elapsedTime;
    private bool _isActive;
    private bool _isStarted;

    public ControllableTimer(IFramePulse framePulse) {
      _framePulse = framePulse;
    }

    public void Start() {
      // Start resets the count. Resume alone continues from the stored value.
      _elapsedTime = 0;
      _isStarted = true;
      Resume();
    }

    public void Pause() {
      // The flag guards against detaching twice or attaching the handler twice.
      if (_isActive) {
        _framePulse.FramePulsate -= OnUpdate;
        _isActive = false;
      }
    }

    public void Resume() {
      if (!_isActive) {
        _framePulse.FramePulsate += OnUpdate;
        _isActive = true;
      }
    }

    public void Stop() {
      // Stop keeps ElapsedTime readable until the next Start.
      Pause();
      _isStarted = false;
    }

    private void OnUpdate(Single frameTime) {
      if (_isStarted) {
        _elapsedTime += frameTime;
      }
    }
  }
}
