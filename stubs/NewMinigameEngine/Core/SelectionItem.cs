// Stand-in written from the program's callers: NewMinigameEngine.Core.SelectionItem is used here but not held by this program.

namespace NewMinigameEngine.Core
{
    public partial class SelectionItem
    {
        public SelectionItem() { }
        public virtual global::Monosyne.Scene.V3.ControlNode Item { get; set; }
        public SelectionItem(dynamic b) { }
    }
}
