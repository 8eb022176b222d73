// Written from the program's callers: BRITEVEX.Machines.MiniGames.Infra.Models.MonosyneEngine is used here but not held by
// this program. The mini-game's engine over the game's view: the scenes it builds (through the scene factory it is given)
// are shown in the container it is set up with, the current scene (one at a time) under the popups added over it.
using System.Collections.Generic;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.MiniGames.Infra.Models
{
    public partial class MonosyneEngine : global::NewMinigameEngine.Core.IMonosyneEngine
    {
        private readonly Stack<AbstractNode> _popups = new Stack<AbstractNode>();
        private ContainerNode _container;
        private AbstractNode _currentScene;

        public MonosyneEngine() { }
        public MonosyneEngine(global::System.Threading.CancellationToken token) { }

        public virtual void AddAsPopup(AbstractNode scene)
        {
            _popups.Push(scene);
            _container?.AddChild(scene);
        }

        public virtual AbstractNode CurrentScene
        {
            get => _currentScene;
            set => SetAsCurrentScene(value);
        }

        /// <summary>The engine's scenes leave the view.</summary>
        public virtual void Dispose()
        {
            while (_popups.Count > 0)
                RemovePopup();
            SetAsCurrentScene(null);
            _container = null;
        }

        /// <summary>The view the scenes are shown in (a current scene set before is shown there now).</summary>
        public virtual void Init(dynamic game, ContainerNode container, global::BRITEVEX.Machines.MiniGames.Infra.MiniGameScenePositioningServiceAdapter adapter)
        {
            _container = container;
            if (_currentScene != null && _currentScene.Parent == null)
                _container.AddChild(_currentScene);
        }

        private global::NewMinigameEngine.Core.ISceneFactory _sceneFactory;

        /// <summary>The factory the engine loads its scene objects' scenes through.</summary>
        public virtual void InitWithSceneFactory(global::NewMinigameEngine.Core.ISceneFactory sceneFactory) => _sceneFactory = sceneFactory;

        /// <summary>The popup added last leaves the view.</summary>
        public virtual void RemovePopup()
        {
            if (_popups.Count == 0)
                return;
            var popup = _popups.Pop();
            if (popup.Parent != null)
                popup.Parent.RemoveChild(popup);
        }

        /// <summary>The scene takes the place of the current one in the view.</summary>
        public virtual void SetAsCurrentScene(AbstractNode scene)
        {
            if (ReferenceEquals(scene, _currentScene))
                return;
            if (_currentScene?.Parent != null)
                _currentScene.Parent.RemoveChild(_currentScene);
            _currentScene = scene;
            if (scene != null)
                _container?.AddChild(scene);
        }

        public virtual void SetAsCurrentScene(AbstractNode scene, bool arg1) => SetAsCurrentScene(scene);
        public virtual void RemovePopup(bool arg0) => RemovePopup();

        public virtual global::System.Threading.Tasks.Task<T> BuildSceneAsync<T>(global::System.Func<T> createScene) where T : global::NewMinigameEngine.Core.SceneBase
        {
            var scene = createScene();
            scene.Build(_sceneFactory);
            return global::System.Threading.Tasks.Task.FromResult(scene);
        }
    }
}
