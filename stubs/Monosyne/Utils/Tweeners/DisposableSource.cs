// Stand-in written from the program's callers: Monosyne.Utils.Tweeners.DisposableSource is used here but not held by this program.

namespace Monosyne.Utils.Tweeners
{
    public partial class DisposableSource
    {
        public DisposableSource() { }
        public DisposableSource(global::System.Action arg0) { }
    }
}
