// Stand-in for the reel engine's win-line animation data (BRITEVEX.ReelsEngine.AnimationLinesData): the lines of a win to animate, in order, as the action plan builders add, count, index and walk them.

namespace BRITEVEX.ReelsEngine
{
    public partial class AnimationLinesData : global::System.Collections.Generic.List<global::ReelsEngine.BaseGame.AnimationLinesDataItem>
    {
    }
}
