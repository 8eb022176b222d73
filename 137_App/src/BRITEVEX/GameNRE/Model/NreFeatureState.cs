// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreFeatureState is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreFeatureState
    {
        public virtual int FeatureId { get; set; }
        public virtual string FeatureType { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreRelatedFeature[] RelatedFeatures { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreNameValueItem[] Values { get; set; }
    }
}
