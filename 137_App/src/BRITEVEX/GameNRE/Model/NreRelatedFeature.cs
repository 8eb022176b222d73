// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreRelatedFeature is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreRelatedFeature
    {
        public virtual dynamic featureId { get; set; }
        public virtual dynamic featureType { get; set; }
    }
}
