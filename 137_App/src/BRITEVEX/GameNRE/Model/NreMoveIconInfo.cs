// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreMoveIconInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreMoveIconInfo
    {
        public virtual int fromPosition { get; set; }
        public virtual dynamic iconId { get; set; }
        public virtual int toPosition { get; set; }
    }
}
