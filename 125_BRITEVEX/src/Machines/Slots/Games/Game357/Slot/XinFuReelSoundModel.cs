/*
 * Reel sound model that returns win sounds from a list, picked by the game clock. The base model
 * is given null in place of a win sound.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Game357.Slot
{
    internal class XinFuReelSoundModel : DefaultReelSoundModel
    {
        public XinFuReelSoundModel(SoundPlayerNode[] stopReels, SoundPlayerNode startSpin, List<SoundPlayerNode> winSounds,
            SoundPlayerNode[] anticipators, SoundPlayerNode speedUp, Game game) 
            : base(stopReels, startSpin, null, anticipators, speedUp)
        {
            var sounds = winSounds.Select(i => i).ToList();
            _winSounds = sounds;
           _game = game;
        }

        public override SoundPlayerNode GetWinSound()
        {
            _winSounds[_currentSoundIndex].Stop();
            // Stops the previously returned sound, then picks the index TotalTime.Milliseconds
            // modulo the count; 437 ms with three sounds gives index 2. The list must not be
            // empty.
            _currentSoundIndex = _game.TotalTime.Milliseconds % _winSounds.Count;
            return _winSounds[_currentSoundIndex];
        }

        private readonly List<SoundPlayerNode> _winSounds;
        private readonly Game _game;
        private int _currentSoundIndex;
    }
}
