// Stand-in written from the program's callers: Monosyne.Utils.Tweeners.Elastic is used here but not held by this program.

namespace Monosyne.Utils.Tweeners
{
    public partial class Elastic
    {
    }
}
