// Stand-in written from the program's callers: Monosyne.StretchDirection is used here but not held by this program.

namespace Monosyne
{
    public partial class StretchDirection
    {
        public static dynamic Both { get; set; }
        public static dynamic BothDirections { get; set; }
    }
}
