// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NrePayTable is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NrePayTable
    {
        public virtual int id { get; set; }
        public virtual string name { get; set; }
        public virtual int[] prizes { get; set; }
    }
}
