// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreUserStatus is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreUserStatus
    {
        public virtual double balanceInCoins { get; set; }
    }
}
