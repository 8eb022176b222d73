// Stand-in for the framework's UI control base (SF.Common.UI.UIControlV3): a control over a scene's root node and the
// content manager of the scene's folder. Initialize runs InitializeComponents once (where a control looks up its
// scene's children); disposing the control disposes what it owns (such as the scene's content) and the scene.
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace SF.Common.UI
{
    public abstract class UIControlV3 : IDisposableOwner, IDisposable
    {
        protected readonly ContainerNode _sceneObject;
        private readonly List<IDisposable> _owned = new List<IDisposable>();

        protected UIControlV3(ContainerNode rootNode, IHierarchicContentManager contentManager)
        {
            _sceneObject = rootNode;
            ContentManager = contentManager;
        }

        public ContainerNode SceneObject => _sceneObject;

        protected IHierarchicContentManager ContentManager { get; }

        public bool IsInitialized { get; private set; }

        public bool IsDisposed { get; private set; }

        public void Initialize()
        {
            if (IsInitialized || IsDisposed)
                return;
            IsInitialized = true;
            InitializeComponents();
        }

        protected virtual void InitializeComponents()
        {
        }

        public T AddOwnership<T>(T obj) where T : IDisposable
        {
            if (obj != null && !_owned.Contains(obj))
                _owned.Add(obj);
            return obj;
        }

        public T RemoveOwnership<T>(T obj) where T : IDisposable
        {
            _owned.Remove(obj);
            return obj;
        }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            IsDisposed = true;
            OnDispose();
            _sceneObject?.Dispose();
            for (var i = _owned.Count - 1; i >= 0; i--)
                _owned[i].Dispose();
            _owned.Clear();
        }

        protected virtual void OnDispose()
        {
        }
    }
}
