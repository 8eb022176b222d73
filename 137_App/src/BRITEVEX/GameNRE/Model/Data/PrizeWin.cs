// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.Data.PrizeWin is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model.Data
{
    public partial class PrizeWin
    {
        public virtual int Id { get; set; }
        public virtual double Value { get; set; }
        public virtual string WinType { get; set; }
    }
}
