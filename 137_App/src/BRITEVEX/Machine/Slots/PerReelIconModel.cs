// Stand-in written from the program's callers: BRITEVEX.Machine.Slots.PerReelIconModel is used here but not held by this program.

namespace BRITEVEX.Machine.Slots
{
    public partial class PerReelIconModel
    {
        public PerReelIconModel() { }
        protected virtual global::Monosyne.Scene.V3.SoundPlayerNode GetIconSoundInternal(int iconIndex) => default;
        public PerReelIconModel(global::Monosyne.Scene.V3.AbstractNode icons, global::Monosyne.Scene.V3.AbstractNode soundsScene, global::ReelsEngine.IIconNameConvention nameConvention, string[] animationNames, global::BRITEVEX.Machines.Slots.Games.Common.IconModels.PerReelIconParam[] perReelIcons) { }
    }
}
