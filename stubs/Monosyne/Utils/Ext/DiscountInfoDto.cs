// Stand-in written from the program's callers: Monosyne.Utils.Ext.DiscountInfoDto is used here but not held by this program.

namespace Monosyne.Utils.Ext
{
    public partial class DiscountInfoDto
    {
        public virtual dynamic Discount { get; set; }
    }
}
