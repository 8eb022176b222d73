// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.SimpleFloatingPopup is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common
{
    public partial class SimpleFloatingPopup
    {
        public SimpleFloatingPopup() { }
        public virtual T BfSearch<T>(string arg0) => default;
        protected virtual void Closing() { }
        protected virtual void Dispose(bool disposing) { }
        public virtual void DoClose(global::Monosyne.Unit nothing) { }
        public virtual dynamic FramePulse { get; set; }
        protected virtual string GetAnimationState() => default;
        public virtual void SetSharingSettings(global::BRITEVEX.Machines.Settings.MachinePopupSharingSettings arg0) { }
        public SimpleFloatingPopup(global::Monosyne.Scene.V3.ContainerNode rootSceneObject, global::Monosyne.Content.IHierarchicContentManager contentManager) { }
        public virtual void StartAnimation() { }
        public virtual void StartAnimation(global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts.IShowPopupEventInfo showPopupEventInfo) { }
        public virtual dynamic _sceneObject { get; set; }
    }
}
