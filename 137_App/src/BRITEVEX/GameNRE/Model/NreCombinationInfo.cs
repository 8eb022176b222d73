// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreCombinationInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreCombinationInfo
    {
        public virtual int id { get; set; }
        public virtual int lineId { get; set; }
        public virtual int[] positions { get; set; }
    }
}
