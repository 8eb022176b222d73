// Stand-in written from the program's callers: Params.BonusIcons is used here but not held by this program.

namespace Params
{
    public partial class BonusIcons
    {
    }
}
