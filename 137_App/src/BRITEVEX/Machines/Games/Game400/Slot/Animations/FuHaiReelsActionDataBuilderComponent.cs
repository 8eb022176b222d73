// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game400.Slot.Animations.FuHaiReelsActionDataBuilderComponent is used here but not held by this program.
// The machine's settings below, which nothing of the plain component reads, are stored only.

namespace BRITEVEX.Machines.Games.Game400.Slot.Animations
{
    public partial class FuHaiReelsActionDataBuilderComponent : global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionDataBuilderComponent
    {
        /// <summary>The feature types whose stop icons are replaced, each with its icon ids (machine 400).</summary>
        public global::System.Collections.Generic.KeyValuePair<string, int[]>[] ReplaceStopIconsFeatureTypes { get; set; }
    }
}
