// Stand-in written from the program's callers: BRITEVEX.PiggyBank.API.Service.PaymentPage is used here but not held by this program.

namespace BRITEVEX.PiggyBank.API.Service
{
    public partial class PaymentPage<T>
    {
        public virtual dynamic options { get; set; }
    }
}
