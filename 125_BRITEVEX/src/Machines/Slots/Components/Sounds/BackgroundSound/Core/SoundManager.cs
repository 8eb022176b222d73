/*
 * Keeps two SoundPlayer wrappers, current and previous. When a new spin identifier needs another
 * player, the old sound fades out on the previous wrapper while the current one takes the new
 * player. Lock and Unlock pause the current sound per key and resume it only when the last key
 * that needs a restore is released.
 */
using System.Collections.Generic;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.AudioPlayers;
using Monosyne.Utils;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Abstract;

namespace BRITEVEX.Machines.Slots.Components.Sounds.BackgroundSound.Core
{
    public sealed class SoundManager : System.IDisposable
    {
        private readonly ISoundPresenter _presenter;
        private SoundPlayer _previousSoundPlayer;
        private SoundPlayer _currentSoundPlayer;

        public SoundPlayer Player => _currentSoundPlayer;

        /// <summary>
        /// Per lock key, whether unlocking should resume playback. Unlock sets entries to false
        /// rather than removing them.
        /// </summary>
        private Dictionary<string, bool> _shouldRestoreSound = new Dictionary<string, bool>();

        /// <summary>
        /// True while both slots still hold the player set in Initialize.
        /// </summary>
        private bool _slotsSharePlayer;

        public SoundManager(
            ISoundPresenter presenter
            , IFramePulse pulser
        )
        {
            _presenter = presenter;
            _previousSoundPlayer = new SoundPlayer(pulser);
            _currentSoundPlayer = new SoundPlayer(pulser);
        }

        public void Initialize(Identifier identifier, SpinResponseEx response)
        {
            var player = _presenter.GetPlayer(identifier, response);
            _currentSoundPlayer.SetPlayer(player);
            _previousSoundPlayer.SetPlayer(player);
            _slotsSharePlayer = true;
        }

        /// <summary>
        /// Returns true only when the presenter gives a player other than the current one. The two
        /// wrappers are then swapped, not recreated.
        /// </summary>
        public bool TrySwichSoundPlayer(Identifier identifier, SpinResponseEx response, int durationStopPreviosSound = 0)
        {
            var player = _presenter.GetPlayer(identifier, response);
            if (_currentSoundPlayer.EqualsPlayer(player).IsFalse())
            {
                //stop prev sound and set player
                if (!_slotsSharePlayer)
                {
                    // Cuts off a sound still fading out from an earlier switch. After Initialize
                    // both wrappers hold the same player, so stopping here would also cut the
                    // sound that the Stop after the swap fades out.
                    _previousSoundPlayer.Stop();
                }
                _slotsSharePlayer = false;
                var temp = _previousSoundPlayer;
                _previousSoundPlayer = _currentSoundPlayer;
                _currentSoundPlayer = temp;
                _currentSoundPlayer.SetPlayer(player);
                _previousSoundPlayer.Stop(durationStopPreviosSound);
                return true;
            }
            return false;
        }

        public void Dispose()
        {
            _previousSoundPlayer.Dispose();
            _currentSoundPlayer.Dispose();
        }

        public void Lock(string key)
        {
            // Only a playing sound is affected; a paused or stopped one gets a restore record for
            // this key only when another key still holds a pending restore.
            if (Player.State == PlayerState.Playing)
            {
                // A sound fading toward a stop is stopped at once, and no restore is recorded for
                // the key.
                if (Player.TargetState == PlayerState.Stopped)
                {
                    Player.Stop();
                }
                else
                {
                    // False while a fade toward a pause was running, so unlocking does not restart
                    // a sound that was about to pause.
                    _shouldRestoreSound[key] = Player.TargetState == PlayerState.Playing;
                    Player.Pause();
                }
            }
            else if (_shouldRestoreSound.ContainsValue(true))
            {
                _shouldRestoreSound[key] = true;
            }
        }

        public void Unlock(string key)
        {
            var restore = _shouldRestoreSound.ContainsKey(key) && _shouldRestoreSound[key];
            _shouldRestoreSound[key] = false;
            // Example: keys A and B locked while playing both record true. Unlocking A finds B
            // still true and stays silent. Unlocking B then resumes at full volume.
            if (restore && !_shouldRestoreSound.ContainsValue(true))
            {
                Player.Play(Player.IsSoundLooping);
            }
        }
    }
}
