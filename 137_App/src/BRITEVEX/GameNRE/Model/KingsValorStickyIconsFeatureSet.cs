// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.KingsValorStickyIconsFeatureSet is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class KingsValorStickyIconsFeatureSet : global::BRITEVEX.Machines.Slots.Games.Common.Features.Abstract.FeatureSetBase
    {
        /// <summary>The builder finds its sets by id; no caller asks this one by id: its name.</summary>
        public override string Id => nameof(KingsValorStickyIconsFeatureSet);
    }
}
