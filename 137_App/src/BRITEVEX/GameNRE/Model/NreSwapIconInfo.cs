// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreSwapIconInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreSwapIconInfo
    {
        public virtual int fromIcon { get; set; }
        public virtual int fromPosition { get; set; }
        public virtual int toIcon { get; set; }
        public virtual int toPosition { get; set; }
    }
}
