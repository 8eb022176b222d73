// Stand-in written from the program's callers: BRITEVEX.PiggyBank.API.Service.Option is used here but not held by this program.

namespace BRITEVEX.PiggyBank.API.Service
{
    public partial class Option<T>
    {
        public virtual double cost { get; set; }
        public virtual double quantity { get; set; }
    }
}
