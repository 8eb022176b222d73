// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.AdvancedGambling.SinfulWinsReelsActionDataBuilderComponent is used here but not held by this program.
// 375's reels action data builder: it replaces the default one (ReelsActionDataBuilderComponent) in the machine's set, with
// the number of trigger icons landed after which a reel anticipates (stored only: the builder stand-in builds no
// anticipation from it).

namespace BRITEVEX.Machines.Slots.Components.AdvancedGambling
{
    public partial class SinfulWinsReelsActionDataBuilderComponent : global::BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior.ReelsActionDataBuilderComponent
    {
        public int MinTriggerIconsForAnticipate { get; set; }
    }
}
