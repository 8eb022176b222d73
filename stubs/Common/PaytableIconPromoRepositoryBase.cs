// Stand-in written from the program's callers: Common.PaytableIconPromoRepositoryBase is used here but not held by this program.

namespace Common
{
    public partial class PaytableIconPromoRepositoryBase
    {
    }
}
