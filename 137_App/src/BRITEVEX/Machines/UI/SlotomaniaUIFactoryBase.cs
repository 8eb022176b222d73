// Stand-in written from the program's callers: BRITEVEX.Machines.UI.SlotomaniaUIFactoryBase is used here but not held by this program.

namespace BRITEVEX.Machines.UI
{
    public partial class SlotomaniaUIFactoryBase
    {
        public SlotomaniaUIFactoryBase() { }
        public virtual global::System.Threading.Tasks.Task<T> CreateAndInitializeAsync<T>() => default;
        public virtual global::System.Threading.Tasks.Task<T> CreateAndInitializeAsync<T>(global::System.Threading.CancellationToken token) => default;
        public virtual global::System.Threading.Tasks.Task<T> CreateAndInitializeAsync<T>(string selectorPopupPath, global::ContentSystem.Scenes.SceneVersion v3) => default;
        public virtual T CreateAndInitializeAsync<T>(string path, dynamic standard, dynamic arg2) => default;
        public virtual T CreateAndInitialize<T>() => default;
        public virtual dynamic CreateAndInitialize<T>(string path) => default;
        public virtual dynamic CreateAndInitialize<T>(string defaultPromoStartFsPopupPath, global::ContentSystem.Scenes.SceneVersion v3) => default;
        public virtual T Create<T>(bool initialize, object tag) => default;
        public SlotomaniaUIFactoryBase(global::ContentSystem.Scenes.IUiControlSceneMetadataResolver uiControlSceneMetadataResolver, global::ContentSystem.Scenes.IUIFactoryImplementor uiFactoryImplementor, dynamic game) { }
        public virtual void TryCreateAndInitializeWithPath(string path, out dynamic result) { result = default; }
        public virtual void WithScope(global::Autofac.ILifetimeScope scope) { }
    }
}
