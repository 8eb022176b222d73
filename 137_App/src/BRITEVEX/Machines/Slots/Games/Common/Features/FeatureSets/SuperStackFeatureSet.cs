// Written from the program's callers (Game480's CashSquadSuperStackFeatureSet): the super-stack feature set, which no file
// holds; it keeps the super-stack icon ids and the stacks' resource path pattern for the detector and data builder a machine
// creates, and plays through the super-stack action source.
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Builders.SuperStack;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureSets
{
    public class SuperStackFeatureSet : FeatureSetBase
    {
        public SuperStackFeatureSet(int[] superStackIconIds, string superStackPathPattern)
        {
            SuperStackIconIds = superStackIconIds;
            SuperStackPathPattern = superStackPathPattern;
        }

        public override string Id => "SuperStackFeature";

        protected int[] SuperStackIconIds { get; }

        protected string SuperStackPathPattern { get; }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new SuperStackFeatureActionSource();
        }
    }
}
