// Stand-in written from the program's callers: NewMinigameEngine.Core.SelectionResult is used here but not held by this program.

namespace NewMinigameEngine.Core
{
    public partial class SelectionResult
    {
        /// <summary>What the round sends with the pick (the processor hands it on to the server).</summary>
        public virtual object AddInfo { get; set; }
        public virtual int SelectedIndex { get; set; }
        public virtual global::Monosyne.Scene.V3.ControlNode SelectedObject { get; set; }
    }
}
