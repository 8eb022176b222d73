// Stand-in written from the program's callers: Common.IconEnumerators.PromotionsInitializeComponent is used here but not held by this program.

namespace Common.IconEnumerators
{
    public partial class PromotionsInitializeComponent
    {
    }
}
