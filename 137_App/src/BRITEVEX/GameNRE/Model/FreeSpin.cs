// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.FreeSpin is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class FreeSpin
    {
        public virtual int Count { get; set; }
        public virtual bool IsBegin { get; set; }
        public virtual bool IsGift { get; set; }
    }
}
