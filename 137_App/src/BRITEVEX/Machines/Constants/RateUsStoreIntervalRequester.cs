// Stand-in written from the program's callers: BRITEVEX.Machines.Constants.RateUsStoreIntervalRequester is used here but not held by this program.

namespace BRITEVEX.Machines.Constants
{
    public partial class RateUsStoreIntervalRequester
    {
        public virtual void RequestReview() { }
    }
}
