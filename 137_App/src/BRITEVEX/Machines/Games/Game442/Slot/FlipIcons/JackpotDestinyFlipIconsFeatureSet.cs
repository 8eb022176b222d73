// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game442.Slot.FlipIcons.JackpotDestinyFlipIconsFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game442.Slot.FlipIcons
{
    public partial class JackpotDestinyFlipIconsFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public JackpotDestinyFlipIconsFeatureSet(int[] flipIconIds)
        {
            FlipIconIds = flipIconIds;
        }

        /// <summary>The ids of the icons that flip.</summary>
        public int[] FlipIconIds { get; }
    }
}
