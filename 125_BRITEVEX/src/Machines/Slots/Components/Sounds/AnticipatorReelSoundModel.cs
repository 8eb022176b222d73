/*
 * Looks up anticipation sounds by icon index, then by reel, from a dictionary passed in at
 * construction. The base model gets null for its own anticipator argument, so this lookup replaces
 * the base one.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.Utils;
using XLog;

namespace BRITEVEX.Machines.Slots.Components.Sounds
{
    public class AnticipatorReelSoundModel : DefaultReelSoundModel
    {
        private readonly Dictionary<int, SoundPlayerNode[]> _anticipators;

        public AnticipatorReelSoundModel(SoundPlayerNode[] stopReels, SoundPlayerNode startSpin, SoundPlayerNode win,
            Dictionary<int, SoundPlayerNode[]> anticipators, SoundPlayerNode speedUp)
            : base(stopReels, startSpin, win, null, speedUp)
        {
            _anticipators = anticipators;
        }

        public override SoundPlayerNode GetAnticipatorSound(int reel, int iconIndex)
        {
            if (_anticipators.ContainsKey(iconIndex))
            {
                // An icon with no entry yields null. A reel index outside that icon's array
                // throws.
                return _anticipators[iconIndex][reel];
            }

            return null;
        }
    }
}
