// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorStickyIconsFeatureSet is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorStickyIconsFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
    }
}
