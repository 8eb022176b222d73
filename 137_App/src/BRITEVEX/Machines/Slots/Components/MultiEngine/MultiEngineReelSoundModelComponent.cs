// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelSoundModelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineReelSoundModelComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public MultiEngineReelSoundModelComponent() { }
        protected virtual global::ReelsEngine.IReelSoundModel CreateSoundModel(global::Monosyne.Scene.V3.ContainerNode soundScene, string spinSoundName, string reelStopSound) => default;
        public virtual dynamic GetAnticipatorSounds(global::Monosyne.Scene.V3.ContainerNode soundScene) => default;
        public virtual dynamic GetReelStopSounds(global::Monosyne.Scene.V3.ContainerNode soundScene, dynamic enginesCount, dynamic reelSpinsStopSound) => default;
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode GetSoundByName(global::Monosyne.Scene.V3.ContainerNode soundScene, string spinSoundName) => default;
        public virtual dynamic GetSpeedUpSound(global::Monosyne.Scene.V3.ContainerNode soundScene) => default;
        public MultiEngineReelSoundModelComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent) { }
        public virtual dynamic ReelSpinsStopSound { get; set; }
    }
}
