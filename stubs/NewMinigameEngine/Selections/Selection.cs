// Stand-in written from the program's callers: NewMinigameEngine.Selections.Selection is used here but not held by this program.

namespace NewMinigameEngine.Selections
{
    public partial class Selection
    {
        public Selection() { }
        public virtual global::System.Threading.Tasks.Task<global::NewMinigameEngine.Core.SelectionResult> SelectionResult() => default;
        public Selection(dynamic arg0) { }
        public virtual dynamic Unselected { get; set; }
        public virtual void Unsubscribe() { }
    }
}
