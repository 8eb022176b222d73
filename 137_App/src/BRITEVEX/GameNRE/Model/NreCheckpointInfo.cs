// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreCheckpointInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreCheckpointInfo
    {
        public virtual int coordinate { get; set; }
        public virtual int id { get; set; }
    }
}
