// Stand-in written from the program's callers: Monosyne.Ext.OpenProgressMapParams is used here but not held by this program.

namespace Monosyne.Ext
{
    public partial class OpenProgressMapParams
    {
        public OpenProgressMapParams() { }
        public OpenProgressMapParams(int gameId, bool arg1) { }
    }
}
