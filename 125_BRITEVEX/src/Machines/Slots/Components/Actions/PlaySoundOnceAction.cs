/*
 * Fetches a sound node on the action's first update, starts it once, and reports completion either
 * at once or when the player raises PlayingFinished, as waitForSoundEnd selects. Update does the
 * start, PlaySound hooks StopSound to the player's finish event, and StopSound marks the action
 * finished, detaches itself and stops the node. StopSound runs when that event fires, when Play
 * fails, or from End. The flags _isSoundStarted and _isSoundFinished are the state all of these
 * share, and End stops a sound only when it was started and has not yet finished.
 */
using System;
using Monosyne.Actions.Interval;
using Monosyne.AudioPlayers;
using Monosyne.Scene.V3;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.Actions
{
    public class PlaySoundOnceAction : AbstractIntervalAction
    {
        /// <summary>
        /// Invoked on the first Update rather than in the constructor, so the node is looked up
        /// when the action runs, not when it is built.
        /// </summary>
        private readonly Func<SoundPlayerNode> _baseSoundNodeSource;
        private readonly bool _waitForSoundEnd;
        private readonly bool _stopOnActionEnd;
        private SoundPlayerNode _baseSoundNode;
        private bool _isSoundStarted;
        private bool _isSoundFinished;

        private readonly bool _ignoreAbsenceSound;

        /// <summary>
        /// ignoreAbsenceSound (480): a missing sound ends the action instead of failing it. withSoundReload (480),
        /// loop (520), looping and playEvenIfDisabled (424) are the forms the machines call; they are stored only
        /// (nothing reads them).
        /// </summary>
        public PlaySoundOnceAction(Func<SoundPlayerNode> baseSoundSource, bool waitForSoundEnd = true, bool stopOnActionEnd = true,
            bool withSoundReload = false, bool ignoreAbsenceSound = false, bool loop = false, bool looping = false, bool playEvenIfDisabled = false)
        {
            if (baseSoundSource == null)
            {
                throw new InvalidOperationException("PlaySoundOnceAction - SoundPlayerSceneObjectSourceFunc is null.");
            }

            _baseSoundNodeSource = baseSoundSource;
            _waitForSoundEnd = waitForSoundEnd;
            _stopOnActionEnd = stopOnActionEnd;
            _ignoreAbsenceSound = ignoreAbsenceSound;
            WithSoundReload = withSoundReload;
            Loop = loop || looping;
            PlayEvenIfDisabled = playEvenIfDisabled;
        }

        public bool WithSoundReload { get; }

        public bool Loop { get; }

        public bool PlayEvenIfDisabled { get; }

        public override void End()
        {
            base.End();
            // Stopping is skipped if Update never ran or the sound already finished, so StopSound
            // is not run twice and never touches a node that was never fetched.
            if (_stopOnActionEnd && _isSoundStarted && !_isSoundFinished)
            {
                StopSound();
            }
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            // Only the first call does any work; later calls just report _isSoundFinished, which
            // StopSound flips to true.
            if (!_isSoundStarted)
            {
                _baseSoundNode = _baseSoundNodeSource();
                // With ignoreAbsenceSound, a missing node sets both flags, so the action completes
                // on this same update and End has nothing to stop.
                if (_baseSoundNode == null && _ignoreAbsenceSound)
                {
                    _isSoundStarted = true;
                    _isSoundFinished = true;
                    return true;
                }
                if (_baseSoundNode == null)
                {
                    throw new InvalidOperationException("PlaySoundOnceAction - SoundPlayerSceneObject is null.");
                }
                PlaySound();
                // Marking the action finished here also means End skips StopSound, so the sound
                // plays on after the action completes.
                if (!_waitForSoundEnd)
                    _isSoundFinished = true;
                _isSoundStarted = true;
            }

            return _isSoundFinished;
        }

        private void PlaySound()
        {
            // A player that is not Ready is never started and no handler is attached; the action
            // simply counts as finished.
            if (_baseSoundNode.Player.State != PlayerState.Ready)
            {
                _isSoundFinished = true;
                return;
            }
            // The handler is attached before Play; if Play returns false, StopSound detaches it
            // again and marks the action finished.
            _baseSoundNode.Player.PlayingFinished += StopSound;
            if (!_baseSoundNode.Play())
            {
                StopSound();
            }
        }

        /// <summary>
        /// Sets the finished flag first so the next Update returns true, then unsubscribes so later
        /// finish events no longer reach it.
        /// </summary>
        private void StopSound()
        {
            _isSoundFinished = true;
            _baseSoundNode.Player.PlayingFinished -= StopSound;
            _baseSoundNode.Stop();
        }
        
        private static readonly Logger Log = LogManager.Default.GetLogger("PlaySoundOnceAction");  
    }
}
