// Stand-in for the framework's controller base (SF.Common.Controllers.Infra.ControllerBase): a controller in a tree of
// controllers, drawing on a canvas node. Initialize, then Start, run the controller's hooks and then its children's;
// a child added to a started controller is initialized and started at once. A controller given no canvas draws on
// its parent's, else on its view context's node. Stop stops the children first.
// RemoveController stops and disposes the child; Dispose cancels DisposeToken, disposes the children and runs
// OnDispose, after which the controller is no longer alive. ControllerBase.View.cs holds its view context and StopToken.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Monosyne.Components;
using Monosyne.Scene.V3;

namespace SF.Common.Controllers.Infra
{
    public partial class ControllerBase : IDisposable
    {
        private readonly List<ControllerBase> _controllers = new List<ControllerBase>();
        private readonly CancellationTokenSource _disposeTokenSource = new CancellationTokenSource();

        /// <summary>The controller that holds this one among its children (the tree's parent).</summary>
        private ControllerBase _parent;

        /// <summary>The parent a controller set for itself (a slot component is given its slot's controller).</summary>
        private IControllerBase _givenParent;

        /// <summary>The controller's parent: the one it set for itself, else the one that holds it among its children.</summary>
        public IControllerBase Parent
        {
            get => _givenParent ?? _parent;
            protected set => _givenParent = value;
        }

        private ContainerNode _canvas;

        /// <summary>The node the controller draws on: the one it was given, else its parent's, else its view context's.</summary>
        public ContainerNode Canvas => _canvas ?? (Parent as ControllerBase)?.Canvas ?? ViewContext?.View;

        /// <summary>The lifetime scope the controller lives in: the one it was built in, unless it sets its own.</summary>
        public global::Autofac.ILifetimeScope Scope { get; protected internal set; }

        public IReadOnlyList<ControllerBase> Controllers => _controllers.ToList();

        /// <summary>The controller's children, as the controller itself reads them.</summary>
        protected List<ControllerBase> _childControllers => _controllers;

        public bool IsInitialized { get; private set; }

        public bool IsStarted { get; private set; }

        public bool IsDisposed { get; private set; }

        private bool _stopping;
        private bool _stopped;

        /// <summary>How the controller takes its views off the scene: they are disposed.</summary>
        protected ComponentRemoveMode RemoveMode => ComponentRemoveMode.Dispose;

        public ControllerState State =>
            IsDisposed || _stopped ? ControllerState.Stopped :
            _stopping ? ControllerState.Stopping :
            IsStarted ? ControllerState.Started :
            IsInitialized ? ControllerState.Initialized : ControllerState.Created;

        public bool IsControllerAlive => !IsDisposed;

        /// <summary>True for a controller whose views need no long loading before they show.</summary>
        public virtual bool HasFastInitialization => false;

        /// <summary>Whether the controller's start and stop are worth a log line; a controller made by the dozen says no.</summary>
        protected virtual bool ShouldLogLifecycle => true;

        public CancellationToken DisposeToken => _disposeTokenSource.Token;

        public void SetCanvas(ContainerNode canvas)
        {
            _canvas = canvas;
        }

        public void Initialize()
        {
            if (IsInitialized || IsDisposed)
                return;
            IsInitialized = true;
            OnInitialize();
            foreach (var child in _controllers.ToList())
                child.Initialize();
        }

        public void Start()
        {
            if (IsStarted || IsDisposed)
                return;
            Initialize();
            IsStarted = true;
            OnStart();
            foreach (var child in _controllers.ToList())
                child.Start();
        }

        public void Stop()
        {
            if (!IsStarted)
                return;
            _stopping = true;
            foreach (var child in _controllers.ToList())
                child.Stop();
            IsStarted = false;
            CancelStopToken();
            OnStop();
            _stopping = false;
            _stopped = true;
        }

        public void AddController(ControllerBase controller)
        {
            if (controller == null || _controllers.Contains(controller) || IsDisposed)
                return;
            controller._parent?._controllers.Remove(controller);
            controller._parent = this;
            _controllers.Add(controller);
            if (IsInitialized)
                controller.Initialize();
            if (IsStarted)
                controller.Start();
        }

        /// <summary>A child given by one of its contracts (a controller's interface).</summary>
        public void AddController(IControllerBase controller) => AddController(controller as ControllerBase);

        /// <summary>As RemoveController, the child named by its contract.</summary>
        public void RemoveController(IControllerBase controller) => RemoveController(controller as ControllerBase);

        public void RemoveController(ControllerBase controller)
        {
            if (controller == null || !_controllers.Remove(controller))
                return;
            controller.Stop();
            controller._parent = null;
            controller.Dispose();
        }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            Stop();
            IsDisposed = true;
            _disposeTokenSource.Cancel();
            foreach (var child in _controllers.ToList())
                RemoveController(child);
            OnDispose();
            _parent?._controllers.Remove(this);
            _parent = null;
        }

        protected virtual void OnInitialize() { }

        protected virtual void OnStart() { }

        protected virtual void OnStop() { }

        protected virtual void OnDispose() { }
    }
}
