// Stand-in written from the program's callers: BRITEVEX.ReelsEngine.IReelsIconsObject is used here but not held by this program.
// The reels' icon renderer: the icons it draws this frame (the reel engine's render system fills them).

namespace BRITEVEX.ReelsEngine
{
    public partial interface IReelsIconsObject
    {
        global::System.Collections.Generic.List<IconsInfo> DrawableIcons { get; set; }
    }
}
