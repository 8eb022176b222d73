// Stand-in written from the program's callers: Arena.SubscriptionToken is used here but not held by this program.

namespace Arena
{
    public partial class SubscriptionToken<T>
    {
    }
}
