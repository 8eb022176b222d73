// Written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelSoundModelComponent is
// used here but not held by this program. The reel sound model component of a multi-engine machine (it replaces the
// plain one): the stop and anticipation sounds are as many as the reels of the engine with the most reels (ConfigComponent's
// reel configs; the machine's own slot params give no columns: -1).
using System.Linq;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public class MultiEngineReelSoundModelComponent : ReelSoundModelComponent
    {
        public MultiEngineReelSoundModelComponent(MultiEngineReelConfigComponent configComponent)
        {
            ConfigComponent = configComponent;
        }

        /// <summary>The machine's engines' configs.</summary>
        protected MultiEngineReelConfigComponent ConfigComponent { get; }

        protected override IReelSoundModel CreateSoundModel(ContainerNode soundScene, string spinSoundName, string reelSpinsStopSound)
        {
            var reelCount = ConfigComponent?.ReelConfigs?.Max(c => c.ReelCount) ?? GameEnvironment.ReelConfig.ReelCount;
            return new DefaultReelSoundModel(GetReelStopSounds(soundScene, reelCount, reelSpinsStopSound), GetSoundByName(soundScene, spinSoundName),
                GetWinSound(soundScene, GeneralWinSound), GetSounds(soundScene, AnticipationSoundTemplate, reelCount), GetSpeedUpSound(soundScene));
        }
    }
}
