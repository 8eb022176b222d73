// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game477.Slot.FlySocialCoinsFeature.FlySocialCoinsFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game477.Slot.FlySocialCoinsFeature
{
    public partial class FlySocialCoinsFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        public FlySocialCoinsFeatureSet(int[] socialCoinsIds)
        {
            SocialCoinsIds = socialCoinsIds;
        }

        /// <summary>The ids of the social coin icons that fly.</summary>
        public int[] SocialCoinsIds { get; }
    }
}
