// Stand-in written from the program's callers: BRITEVEX.Machines.AnticipationContinious.SixTigersMultiplierIndicatorFeatureSet is used here but not held by this program.

namespace BRITEVEX.Machines.AnticipationContinious
{
    public partial class SixTigersMultiplierIndicatorFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
    }
}
