// Stand-in written from the program's callers: NewMinigameEngine.Core.StartPopupHandler is used here but not held by this program.

namespace NewMinigameEngine.Core
{
    public partial class StartPopupHandler
    {
        public StartPopupHandler() { }
        public virtual global::System.Threading.Tasks.Task Result { get; set; }
        public StartPopupHandler(dynamic scene, string arg1) { }
    }
}
