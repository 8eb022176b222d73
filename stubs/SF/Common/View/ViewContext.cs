// Stand-in for the framework's view context (SF.Common.View.ViewContext): shows views on its node (View), one above
// the other; a shown view is taken off when it closes or the show is cancelled. Lock is one holder at a time, in
// turn; the locked context and the children share the node (a child, made for another controller to show on, and a
// locked context, for its holder's nested locks, are locked on their own; a locked context has an id of its own, by
// which the lookup finds it while it holds). A child or a locked context ends with its token or when
// disposed (disposing a locked one frees the lock). Controllers hold their context as this type; its ShowingBehaviors
// are the framework's presets (SF.Common.UI.ViewContext.ShowingBehaviors<T>), reached from a controller as
// ViewContext.ShowingBehaviors<T>. A controller given another kind of view context (125's MachinesViewContext) reads it
// through a ViewContext over it (Over): that one shows, locks and makes children through the given context, and casts
// back to it (ViewContext.Machines.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Monosyne.Scene.V3;
using SF.Common.UI;
using SF.Common.UI.ViewContext;

namespace SF.Common.View
{
    public partial class ViewContext : IViewContext, global::Core.UI.IViewContext<ContainerNode>
    {
        private readonly SemaphoreSlim _lock;
        private readonly CancellationTokenSource _life;
        // A locked context: the gate of the context it holds (freed when disposed); its own gate (_lock) is the one its
        // holder's nested locks wait on, as a child's.
        private SemaphoreSlim _heldGate;
        // A held context: its locked context, under an id of its own, by which the lookup finds it (the holder hands that
        // id to what it runs); a locked context: the context it holds.
        private ViewContext _holder, _held;
        private int _disposed;
        private readonly IViewContext _given;

        public ViewContext(ContainerNode view, string id)
            : this(view, id, new SemaphoreSlim(1, 1), CancellationToken.None)
        {
        }

        /// <summary>A screen's view context made with the screen's navigation stack and the register of held contexts (the
        /// screen's own context registers itself where it needs to; the last flag is the screen's own setting).</summary>
        public ViewContext(ContainerNode view, global::SF.Common.Navigation.INavigationStack navigationStack,
            global::SF.Common.UI.ViewContext.IViewContextRegister viewContextRegister, string id, bool isScreenRoot = false)
            : this(view, id)
        {
        }

        private ViewContext(ContainerNode view, string id, SemaphoreSlim lockGate, CancellationToken parentLife)
        {
            _view = view;
            Id = id;
            _lock = lockGate;
            _life = CancellationTokenSource.CreateLinkedTokenSource(parentLife);
        }

        private ViewContext(IViewContext given)
        {
            _given = given;
            Id = given.Id;
        }

        /// <summary>The given context as a ViewContext: itself if it is one, else a ViewContext over it.</summary>
        public static ViewContext Over(IViewContext given) => given == null ? null : given as ViewContext ?? new ViewContext(given);

        /// <summary>The context this one stands for: the one it is over, else itself.</summary>
        public IViewContext Given => _given ?? this;

        /// <summary>Makes a view context on a node (a controller's canvas) under an id, as the container builds it.</summary>
        public delegate ViewContext Factory(ContainerNode view, string id);

        /// <summary>The node the views are shown on.</summary>
        public ContainerNode View => _given != null ? _given.View : _view;

        private readonly ContainerNode _view;

        public string Id { get; }

        public bool IsAlive => _given != null ? _given.IsAlive : !_life.IsCancellationRequested;

        public bool IsLocked => _given != null ? _given.IsLocked : _lock.CurrentCount == 0 || _heldGate?.CurrentCount == 0;

        /// <summary>The views shown on this node now, the last shown last (the modules orchestrator's root, placed on the
        /// screen's node, is not one).</summary>
        public IReadOnlyList<AbstractNode> ShownViews => View.Children.Where(c => c.Id != BRITEVEX.Orchestrator.Registration.ModulesRootViewContext.RootId).ToList();

        public async Task<OperationResult<T>> Show<T, TContentScene>(IContentViewWithResult<T, TContentScene> contentViewWithResult,
            CancellationToken cancellationToken, IShowingBehavior<AbstractNode> showingBehavior = null)
            where TContentScene : AbstractNode
        {
            if (_given != null)
                return await _given.Show(contentViewWithResult, cancellationToken, showingBehavior);
            var node = contentViewWithResult.View;
            View.AddChild(node);
            contentViewWithResult.OnShow();
            var cancelled = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            using (cancellationToken.Register(() => cancelled.TrySetResult(true)))
            using (_life.Token.Register(() => cancelled.TrySetResult(true)))
            {
                var ended = await Task.WhenAny(contentViewWithResult.Result, cancelled.Task);
                if (node.Parent == View)
                    View.RemoveChild(node);
                return ended == contentViewWithResult.Result && contentViewWithResult.Result.Status == TaskStatus.RanToCompletion
                    ? new OperationResult<T>(contentViewWithResult.Result.Result)
                    : new OperationResult<T>();
            }
        }

        public async Task<IViewContext> Lock(CancellationToken cancellationToken = default(CancellationToken))
        {
            if (_given != null)
                return await _given.Lock(cancellationToken);
            await _lock.WaitAsync(cancellationToken);
            return _holder = new ViewContext(View, Id + "/locked", new SemaphoreSlim(1, 1), _life.Token) { _heldGate = _lock, _held = this };
        }

        /// <summary>The locked context that holds this one now, if any.</summary>
        internal ViewContext Holder => _holder;

        public IViewContext CreateChild(CancellationToken cancellationToken = default(CancellationToken))
        {
            if (_given != null)
                return _given.CreateChild(cancellationToken);
            // The child is the place the holder of this context's lock hands on: it has a lock of its own.
            var child = new ViewContext(View, Id, new SemaphoreSlim(1, 1), _life.Token);
            if (cancellationToken.CanBeCanceled)
                cancellationToken.Register(child.Dispose);
            return child;
        }

        /// <summary>The showing behaviour helper, as the view context names it.</summary>
        public static class ShowingBehaviorHelper
        {
            public static GenericShowingBehavior<T> ConfigureFade<T>(GenericShowingBehavior<T> behavior, System.Action<FadeSettings> configure) =>
                UI.ViewContext.ShowingBehaviorHelper.ConfigureFade(behavior, configure);

            public static GenericShowingBehavior<T> ConfigureScale<T>(GenericShowingBehavior<T> behavior, System.Action<ScaleSettings> configure) =>
                UI.ViewContext.ShowingBehaviorHelper.ConfigureScale(behavior, configure);
        }

        public static class ShowingBehaviors<T>
        {
            public static GenericShowingBehavior<T> EmptyShowingBehavior() => UI.ViewContext.ShowingBehaviors<T>.EmptyShowingBehavior();

            public static GenericShowingBehavior<T> TutorialShowingBehavior() => UI.ViewContext.ShowingBehaviors<T>.TutorialShowingBehavior();

            public static GenericShowingBehavior<T> SnapshotBackShowingBehavior() => UI.ViewContext.ShowingBehaviors<T>.SnapshotBackShowingBehavior();

            public static GenericShowingBehavior<T> SnapshotWithFadeBackShowingBehavior() => UI.ViewContext.ShowingBehaviors<T>.SnapshotWithFadeBackShowingBehavior();

            public static GenericShowingBehavior<T> DefaultShowingBehavior() => UI.ViewContext.ShowingBehaviors<T>.DefaultShowingBehavior();

            public static GenericShowingBehavior<T> NoFadeShowingBehavior() => UI.ViewContext.ShowingBehaviors<T>.NoFadeShowingBehavior();

            public static GenericShowingBehavior<T> InvisibleShowingBehavior() => UI.ViewContext.ShowingBehaviors<T>.InvisibleShowingBehavior();
        }

        public void Dispose()
        {
            if (Interlocked.Exchange(ref _disposed, 1) == 1)
                return;
            if (_given != null)
            {
                _given.Dispose();
                return;
            }
            _life.Cancel();
            if (_held != null && _held._holder == this)
                _held._holder = null;
            _heldGate?.Release();
        }
    }
}
