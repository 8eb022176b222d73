// Stand-in written from the program's callers: NewMinigameEngine.Core.IMonosyneEngine is used here but not held by this program.

namespace NewMinigameEngine.Core
{
    public partial interface IMonosyneEngine
    {
        void AddAsPopup(global::Monosyne.Scene.V3.AbstractNode scene);
        /// <summary>Makes the scene object and builds it over its scene.</summary>
        global::System.Threading.Tasks.Task<T> BuildSceneAsync<T>(global::System.Func<T> createScene) where T : global::NewMinigameEngine.Core.SceneBase;
        global::Monosyne.Scene.V3.AbstractNode CurrentScene { get; set; }
        void Dispose();
        void InitWithSceneFactory(global::NewMinigameEngine.Core.ISceneFactory sceneFactory);
        void Init(dynamic game, global::Monosyne.Scene.V3.ContainerNode container, global::BRITEVEX.Machines.MiniGames.Infra.MiniGameScenePositioningServiceAdapter adapter);
        void RemovePopup();
        void RemovePopup(bool arg0);
        void SetAsCurrentScene(global::Monosyne.Scene.V3.AbstractNode scene);
        void SetAsCurrentScene(global::Monosyne.Scene.V3.AbstractNode scene, bool arg1);
    }
}
