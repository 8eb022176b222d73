// Stand-in written from the program's callers: Monosyne.Content.StartFreeSpinsPopup is used here but not held by this program.

namespace Monosyne.Content
{
    public partial class StartFreeSpinsPopup
    {
        public StartFreeSpinsPopup() { }
        protected virtual void OnBackButton() { }
        public virtual void OnShow() { }
        public virtual dynamic RootControlNode { get; set; }
        public StartFreeSpinsPopup(global::Monosyne.Scene.V3.ControlNode node, global::Monosyne.Content.IHierarchicContentManager contentManager) { }
        public virtual dynamic _sceneObject { get; set; }
    }
}
