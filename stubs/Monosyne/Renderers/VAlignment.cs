// Stand-in written from the program's callers: Monosyne.Renderers.VAlignment is used here but not held by this program.

namespace Monosyne.Renderers
{
    public partial class VAlignment
    {
        public static dynamic Center { get; set; }
    }
}
