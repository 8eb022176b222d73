// Written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelSoundModelComponent is used here but not held by this program.
// The multi-engine machines' reel sound model component (it replaces ReelSoundModelComponent in their component sets):
// the reel sound model as the single-engine component builds it, with a stop sound for each reel of the engine that
// has the most reels.
using System.Linq;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineReelSoundModelComponent : global::BRITEVEX.Machines.Slots.Components.ReelSoundModelComponent
    {
        public MultiEngineReelSoundModelComponent(MultiEngineReelConfigComponent configComponent)
        {
            ConfigComponent = configComponent;
        }

        protected MultiEngineReelConfigComponent ConfigComponent { get; }

        protected override IReelSoundModel CreateSoundModel(ContainerNode soundScene, string spinSoundName, string reelSpinsStopSound)
        {
            var reelCount = ConfigComponent?.ReelConfigs?.Count > 0 ? ConfigComponent.ReelConfigs.Max(c => c.ReelCount) : GameEnvironment.ReelConfig.ReelCount;
            return new DefaultReelSoundModel(GetReelStopSounds(soundScene, reelCount, reelSpinsStopSound), GetSoundByName(soundScene, spinSoundName),
                GetWinSound(soundScene, GeneralWinSound), GetAnticipatorSounds(soundScene), GetSpeedUpSound(soundScene));
        }
    }
}
