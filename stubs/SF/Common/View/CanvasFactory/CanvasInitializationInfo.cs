// Stand-in written from the program's callers: SF.Common.View.CanvasFactory.CanvasInitializationInfo is used here but not held by this program.

namespace SF.Common.View.CanvasFactory
{
    public partial class CanvasInitializationInfo
    {
        public CanvasInitializationInfo() { }
        public CanvasInitializationInfo(int arg0, string arg1) { }
    }
}
