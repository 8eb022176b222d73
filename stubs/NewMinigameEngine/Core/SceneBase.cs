// Stand-in written from the program's callers: NewMinigameEngine.Core.SceneBase is used here but not held by this program.
// A mini game's scene object (a round, a popup): built by the engine over the scene at its path, then it finds its nodes
// (OnInitialize) and sets its first state (Init); disposing it disposes its scene.

namespace NewMinigameEngine.Core
{
    public partial class SceneBase : global::System.IDisposable
    {
        public virtual global::Monosyne.Scene.V3.ContainerNode Scene { get; set; }

        protected virtual string ScenePath { get; set; }

        /// <summary>The scene's state machine (its visual states).</summary>
        public global::Monosyne.Fsm.BaseState StateMachine => Scene?.StateMachine;

        /// <summary>The scene object's random source (its shuffles and picks).</summary>
        protected global::System.Random Random { get; } = new global::System.Random();

        protected virtual void OnInitialize() { }

        protected virtual void Init() { }

        /// <summary>Loads the scene at ScenePath through the factory, then OnInitialize and Init.</summary>
        public void Build(ISceneFactory sceneFactory)
        {
            Scene = sceneFactory?.Create(ScenePath) as global::Monosyne.Scene.V3.ContainerNode;
            if (Scene != null)
                global::Monosyne.Scene.V3.AbstractNode.SceneControls.AddOrUpdate(Scene, this);
            OnInitialize();
            Init();
        }

        public virtual void Dispose()
        {
            if (Scene != null && !Scene.IsDisposed)
                Scene.Dispose();
        }
    }
}
