// Stand-in written from the program's callers: Monosyne.Scene.V3.AbstractIconModel is used here but not held by this program.

namespace Monosyne.Scene.V3
{
    public partial class AbstractIconModel
    {
        public AbstractIconModel() { }
        public AbstractIconModel(global::Monosyne.Scene.V3.AbstractNode icons, global::Monosyne.Scene.V3.AbstractNode soundsScene, global::ReelsEngine.IIconNameConvention nameConvention, string[] animNames, int iconsCount, int arg5) { }
        public virtual dynamic AnimIcons { get; set; }
        protected virtual global::Monosyne.Scene.V3.AbstractNode GetIconInternal(int reelIndex, int iconIndex, bool animated) => default;
        protected virtual global::Monosyne.Scene.V3.SoundPlayerNode GetIconSoundInternal(int iconIndex) => default;
        protected virtual void ProcessSound(int index, global::Monosyne.Scene.V3.AbstractNode sounds, global::ReelsEngine.IIconNameConvention nameConvention) { }
        public virtual dynamic StaticIcons { get; set; }
    }
}
