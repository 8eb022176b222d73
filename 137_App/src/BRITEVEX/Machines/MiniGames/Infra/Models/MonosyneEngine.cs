// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Infra.Models.MonosyneEngine is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Infra.Models
{
    public partial class MonosyneEngine : global::NewMinigameEngine.Core.IMonosyneEngine
    {
        public MonosyneEngine() { }
        public MonosyneEngine(global::System.Threading.CancellationToken token) { }
        public virtual void AddAsPopup(global::Monosyne.Scene.V3.AbstractNode scene) { }
        public virtual global::Monosyne.Scene.V3.AbstractNode CurrentScene { get; set; }
        public virtual void Dispose() { }
        public virtual void Init(dynamic game, global::Monosyne.Scene.V3.ContainerNode container, global::BRITEVEX.Machines.MiniGames.Infra.MiniGameScenePositioningServiceAdapter adapter) { }
        private global::NewMinigameEngine.Core.ISceneFactory _sceneFactory;

        /// <summary>The factory the engine loads its scene objects' scenes through.</summary>
        public virtual void InitWithSceneFactory(global::NewMinigameEngine.Core.ISceneFactory sceneFactory) => _sceneFactory = sceneFactory;
        public virtual void RemovePopup() { }
        public virtual void SetAsCurrentScene(global::Monosyne.Scene.V3.AbstractNode scene) => CurrentScene = scene;
        public virtual void SetAsCurrentScene(global::Monosyne.Scene.V3.AbstractNode scene, bool arg1) => CurrentScene = scene;
        public virtual void RemovePopup(bool arg0) => RemovePopup();
        public virtual global::System.Threading.Tasks.Task<T> BuildSceneAsync<T>(global::System.Func<T> createScene) where T : global::NewMinigameEngine.Core.SceneBase
        {
            var scene = createScene();
            scene.Build(_sceneFactory);
            return global::System.Threading.Tasks.Task.FromResult(scene);
        }
    }
}
