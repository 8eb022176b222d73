// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreCheckpoint is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreCheckpoint
    {
        public virtual int coordinate { get; set; }
        public virtual string value { get; set; }
        public virtual string winType { get; set; }
    }
}
