/*
 * Replaces the base model's single start-spin sound with an array, returns the current entry, and
 * moves to the next entry only when SwitchSound is called.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.Sounds
{
    /// <summary>
    /// Reel sound model that cycles through several start spin sounds.
    /// </summary>
    class NSoundsReelSoundModel : DefaultReelSoundModel
    {
        readonly SoundPlayerNode[] _startSpin;
        int _index;

        public NSoundsReelSoundModel(SoundPlayerNode[] stopReels,
            IEnumerable<SoundPlayerNode> startSpin, SoundPlayerNode win,
            SoundPlayerNode[] anticipators, SoundPlayerNode speedUp) : base(
            stopReels, null, win, anticipators, speedUp)
        {
            _startSpin = startSpin.ToArray();
        }

        public override SoundPlayerNode GetStartSpinSound()
        {
            // Falls back to the base sound only when the array is empty, because SwitchSound keeps
            // the index in range.
            if (_index < 0 || _index >= _startSpin.Length)
                return base.GetStartSpinSound();

            return _startSpin[_index];
        }

        public void SwitchSound()
        {
            // Wraps around: with three sounds the index runs 0, 1, 2, 0. An empty array makes the
            // modulo throw DivideByZeroException.
            _index = (_index + 1) % _startSpin.Length;
        }
    }
}
