// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Infra.Models.MonosyneEngine is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Infra.Models
{
    public partial class MonosyneEngine : global::NewMinigameEngine.Core.IMonosyneEngine
    {
        public MonosyneEngine() { }
        public MonosyneEngine(global::System.Threading.CancellationToken token) { }
        public virtual void AddAsPopup(global::Monosyne.Scene.V3.AbstractNode scene) { }
        public virtual global::System.Threading.Tasks.Task<dynamic> BuildSceneAsync(global::System.Action arg0) => default;
        public virtual global::Monosyne.Scene.V3.AbstractNode CurrentScene { get; set; }
        public virtual void Dispose() { }
        public virtual void Init(dynamic game, global::Monosyne.Scene.V3.ContainerNode container, global::BRITEVEX.Machines.MiniGames.Infra.MiniGameScenePositioningServiceAdapter adapter) { }
        public virtual void InitWithSceneFactory(global::NewMinigameEngine.Core.ISceneFactory sceneFactory) { }
        public virtual void RemovePopup() { }
        public virtual void SetAsCurrentScene(global::Monosyne.Scene.V3.AbstractNode scene) => CurrentScene = scene;
        public virtual void SetAsCurrentScene(global::Monosyne.Scene.V3.AbstractNode scene, bool arg1) => CurrentScene = scene;
        public virtual void RemovePopup(bool arg0) => RemovePopup();
        public virtual async global::System.Threading.Tasks.Task<T> BuildSceneAsync<T>(global::System.Action arg0)
        {
            var scene = await BuildSceneAsync(arg0);
            return scene is T built ? built : default;
        }
    }
}
