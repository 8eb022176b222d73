// Stand-in written from the program's callers: NewMinigameEngine.Core.SelectionResult is used here but not held by this program.

namespace NewMinigameEngine.Core
{
    public partial class SelectionResult
    {
        public virtual dynamic AddInfo { get; set; }
        public virtual int SelectedIndex { get; set; }
        public virtual global::Monosyne.Scene.V3.ControlNode SelectedObject { get; set; }
    }
}
