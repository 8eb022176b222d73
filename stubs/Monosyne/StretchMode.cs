// Stand-in written from the program's callers: Monosyne.StretchMode is used here but not held by this program.

namespace Monosyne
{
    public partial class StretchMode
    {
        public static dynamic KeepAspectRatioByHeight { get; set; }
        public static dynamic StretchToContainerSize { get; set; }
        public static dynamic Uniform { get; set; }
    }
}
