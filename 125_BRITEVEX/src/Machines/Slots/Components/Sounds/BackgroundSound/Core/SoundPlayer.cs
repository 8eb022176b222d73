/*
 * Wraps one AbstractPlayer and fades its volume with a linear interpolation stepped on every frame
 * pulse, calling the player's Stop or Pause when a fade-out ends. It tracks a target state beside
 * the player's own state, so a sound still audible during a fade-out already counts as stopping or
 * pausing. SetPlayer must come before other calls: the validated methods throw
 * ArgumentNullException while no player is set, and State and the other properties dereference it
 * directly. Only one fade is stepped at a time, the one held in _action.
 */
using System;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.AudioPlayers;
using Monosyne.Utils;

namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Core
{
    public sealed class SoundPlayer : IDisposable
    {
        private readonly IFramePulse _pulser;
        private AbstractPlayer _player;
        private InterpolateIntervalAction<float> _action;
        private bool _disposed;
        /// <summary>
        /// Set by Play, Stop and Pause before their fade starts. It differs from State while that
        /// fade is still running.
        /// </summary>
        private PlayerState _targetState;

        public SoundPlayer(IFramePulse pulser)
        {
            _pulser = pulser;
            // Removed again in Dispose; otherwise the pulser keeps a reference to this wrapper and
            // keeps calling OnUpdate.
            _pulser.FramePulsate += OnUpdate;
        }

        public bool IsSoundLooping => _player.Looping;
        public PlayerState State => _player.State;
        public PlayerState TargetState => _targetState;
        public float Volume => _player.Volume;

        public void SetPlayer(AbstractPlayer player)
        {
            _player = player;
            ValidatePlayer();
        }

        public void Play(bool isLooped = false, int duration = 0, bool playFromStart = false)
        {
            ValidatePlayer();
            _targetState = PlayerState.Playing;
            // Already playing, possibly fading out: the running fade is no longer stepped, and the
            // volume goes from its current level back to 1.
            if (_player.State == PlayerState.Playing)
            {
                InterruptInterpolateAction();
                ChangeVolumeInternal(1, duration);
            }
            else if(playFromStart.IsFalse() &&  _player.State == PlayerState.Paused)
            {
                _player.Looping = isLooped;
                _player.Resume();
                ChangeVolumeInternal(1, duration);
            }
            else
            {
                // Stopped, or a restart was requested, so the sound plays from the start. Example:
                // Play(true, 500) after Stop starts at volume 0 and reaches 1 after 500 ms.
                _player.Looping = isLooped;
                _player.Play();
                ChangeVolumeInternal(1, duration);
            }
        }
        
        public void Stop(int duration = 0)
        {
            // Returns before the target state changes; Pause likewise does nothing unless the
            // player is playing.
            if(State == PlayerState.Stopped) return;
            _targetState = PlayerState.Stopped;
            ValidatePlayer();
            InterruptInterpolateAction();
            // With duration 0 the volume is set to 0 and the player stops at once.
            ChangeVolumeInternal(0, duration, _player.Stop);
        }
        
        public void Pause(int duration = 0)
        {
            if(State != PlayerState.Playing) return;
            _targetState = PlayerState.Paused;
            ValidatePlayer();
            InterruptInterpolateAction();
            ChangeVolumeInternal(0, duration, _player.Pause);
        }
        
        /// <summary>
        /// No target state change. A fade with a duration replaces a running fade; a pending stop
        /// or pause is kept and happens when the new fade finishes.
        /// </summary>
        public void ChangeVolume(float volume, int duration = 0)
        {
            System.Action onDone = null;
            // A pending stop or pause exists only while a fade runs and the state has not yet
            // reached the target.
            if (duration > 0 && _action != null && _action.IsDone.IsFalse() && State != _targetState)
            {
                if (_targetState == PlayerState.Stopped) onDone = _player.Stop;
                else if (_targetState == PlayerState.Paused) onDone = _player.Pause;
            }
            // With duration 0 the volume is set directly and any running fade stays in place, so
            // its next step overwrites this value.
            ChangeVolumeInternal(volume, duration, onDone);
        }

        public bool EqualsPlayer(AbstractPlayer player)
        {
            // Compares with ==; SoundManager uses the result to decide whether a switch is needed.
            return _player == player;
        }

        public void Dispose()
        {
            if (_disposed.IsFalse())
            {
                _pulser.FramePulsate -= OnUpdate;
                if (_action != null)
                {
                    _action.ValueChange -= OnVolumeChange;
                }
                // Only the reference is dropped; the AbstractPlayer is not disposed here.
                _player = null;
                _action = null;
                _disposed = true;
            }
        }

        private void OnUpdate(float time)
        {
            if (_action != null && _action.IsDone.IsFalse())
            {
                _action.Step(time);
            }
        }

        private void ValidatePlayer()
        {
            if (_player == null || _player.State == PlayerState.Disposed)
            {
                throw new ArgumentNullException("Sound player can't be 'null' or 'Disposed'");
            }
        }

        private void InterruptInterpolateAction()
        {
            // Unsubscribes the volume handler and clears _action, so OnUpdate stops stepping the
            // dropped fade.
            if (_action != null && _action.IsDone.IsFalse())
            {
                var action = _action;
                _action = null;
                action.ValueChange -= OnVolumeChange;
            }
        }

        private InterpolateIntervalAction<float> CreateFadeAction(float startValue, float endValue, int duration)
        {
            var fadeAction = new InterpolateIntervalAction<float>
            {
                InterpolateFunction = MathHelper.LinearFloatInterpolationDelegate
            };
            fadeAction.DurationInMilliseconds = duration;
            fadeAction.StartValue = startValue;
            fadeAction.EndValue = endValue;
            fadeAction.ValueChange += OnVolumeChange;
            fadeAction.Begin();
            return fadeAction;
        }

        private void OnVolumeChange(float volume)
        {
            _player.Volume = volume;
        }

        private void ChangeVolumeInternal(float volume, int duration, System.Action onDone = null)
        {
            ValidatePlayer();
            if (duration > 0)
            {
                // The fade starts at the current volume. For example, Pause(3000) at volume 0.5
                // goes from 0.5 to 0 over 3000 ms and then pauses.
                _action = CreateFadeAction(_player.Volume, volume, duration);

                if (onDone != null)
                {
                    System.Action action = null;
                    action = () =>
                    {
                        // Clears _action when the fade finishes, so later calls see no running
                        // fade.
                        _action.Done -= action;
                        _action.ValueChange -= OnVolumeChange;
                        _action = null;
                        onDone();
                    };
                    _action.Done += action;
                }
            }
            else
            {
                OnVolumeChange(volume);

                if (onDone != null)
                {
                    onDone();
                }
            }
        }
    }
}
