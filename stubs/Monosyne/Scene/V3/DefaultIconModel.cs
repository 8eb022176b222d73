// Stand-in written from the program's callers: Monosyne.Scene.V3.DefaultIconModel is used here but not held by this program.

namespace Monosyne.Scene.V3
{
    public partial class DefaultIconModel : global::ReelsEngine.IIconModel
    {
        public DefaultIconModel() { }
        public virtual dynamic AnimIcons { get; set; }
        public virtual global::System.Collections.Generic.Dictionary<int, int> AnimatedIconsMapping { get; set; }
        public virtual void CollectActions(global::Monosyne.Scene.V3.ControlNode arg0, string animationName) { }
        public DefaultIconModel(global::Monosyne.Scene.V3.AbstractNode icons, global::Monosyne.Scene.V3.AbstractNode sounds, dynamic arg2, int maxIconsCount) { }
        public DefaultIconModel(global::Monosyne.Scene.V3.AbstractNode icons, global::Monosyne.Scene.V3.AbstractNode soundsScene, global::ReelsEngine.IIconNameConvention nameConvention, string animationName, int arg4) { }
        protected virtual global::Monosyne.Scene.V3.AbstractNode GetIconInternal(int reelIndex, int iconIndex, bool animated) => default;
        protected virtual global::Monosyne.Scene.V3.SoundPlayerNode GetIconSoundInternal(int iconIndex) => default;
        public virtual global::System.Collections.Generic.Dictionary<int, int> SoundsMapping { get; set; }
        public virtual global::System.Collections.Generic.Dictionary<int, int> StaticIconsMapping { get; set; }
        public virtual dynamic WrapIcon(dynamic icon) => default;
        public virtual global::Monosyne.Scene.V3.AbstractNode WrapIcon(global::Monosyne.Scene.V3.ControlNode icon, string animationName) => default;
        public virtual global::Monosyne.Scene.V3.SoundPlayerNode GetIconSound(int iconIndex) => default;
        public virtual global::Monosyne.Scene.V3.AbstractNode Icon(int reelIndex, int iconIndex, bool animated) => default;
        public virtual int IconCount(int reelIndex) => default;
    }
}
