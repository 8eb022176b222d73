// Stand-in written from the program's callers: ReelsEngine.IIconModel is used here but not held by this program.

namespace ReelsEngine
{
    public partial interface IIconModel
    {
        global::System.Collections.Generic.Dictionary<int, int> AnimatedIconsMapping { get; }
        global::Monosyne.Scene.V3.SoundPlayerNode GetIconSound(int iconIndex);
        int IconCount(int reelIndex);
        global::Monosyne.Scene.V3.AbstractNode Icon(int reelIndex, int iconIndex, bool animated = false);
        global::System.Collections.Generic.Dictionary<int, int> SoundsMapping { get; }
        global::System.Collections.Generic.Dictionary<int, int> StaticIconsMapping { get; }
    }
}
