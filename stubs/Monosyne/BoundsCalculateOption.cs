// Stand-in written from the program's callers: Monosyne.BoundsCalculateOption is used here but not held by this program.

namespace Monosyne
{
    public partial class BoundsCalculateOption
    {
        public static dynamic OnlySelf { get; set; }
    }
}
