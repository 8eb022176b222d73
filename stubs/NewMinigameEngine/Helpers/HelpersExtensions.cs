// Stand-in written from the program's callers: NewMinigameEngine.Helpers.HelpersExtensions is used here but not held by this program.

namespace NewMinigameEngine.Helpers
{
    public static partial class HelpersExtensions
    {
        public static dynamic ChangeState(this global::Monosyne.Scene.V3.ControlNode self, string staticName) => default;
        public static dynamic ChangeStateAndWait(this global::Monosyne.Scene.V3.ControlNode self, string animationName) => default;
    }
}
