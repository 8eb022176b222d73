// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreScatterBucksFeatureData is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreScatterBucksFeatureData
    {
        public virtual global::BRITEVEX.GameNRE.Model.NreScatterBucksReelInfos[] scatterBucksReelInfos { get; set; }
    }
}
