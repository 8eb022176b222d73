// Stand-in written from the program's callers: NewMinigameEngine.Core.CoreExtensions is used here but not held by this program.

namespace NewMinigameEngine.Core
{
    public static partial class CoreExtensions
    {
        public static dynamic FindByControl(this global::Monosyne.Scene.V3.AbstractNode self) => default;
        public static global::System.Threading.Tasks.Task StartSeriesAsync(this global::Monosyne.Scene.V3.AbstractNode self, dynamic arg0) => default;
        public static global::System.Threading.Tasks.Task WaitAsync(this global::Monosyne.Scene.V3.AbstractNode self, int arg0) => default;
    }
}
