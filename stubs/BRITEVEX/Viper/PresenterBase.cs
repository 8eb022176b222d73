// Stand-in for the framework's presenter base (BRITEVEX.Viper.PresenterBase and PresenterBase<TResult>): a step of a
// presentation (a feature's flow of popups and work). Initializing runs OnInitialize; a failure there ends the
// presenter with that failure. Complete ends it (with a result for PresenterBase<TResult>; the result's default when
// Complete is given none) and disposes it: DisposeToken
// is cancelled, its children are disposed, OnDispose runs and the lifetime scope it was made in ends (once the work
// running on the presentation's scheduler is done, when it completed itself). A child
// (AddChild) is made in its own lifetime scope below the parent's, tagged with the child's type (so a registration
// InScopeOf that type is one per child, and is the one its services resolve to there); the values given to it go to its constructor as their declared types (a
// configuration given registers its values in the child's scope, for the children below it too); it is
// initialized at once and disposed with the parent. Observe / ObserveWithResult give the task that ends with the
// presenter (ended with no result, the result's default, when it is disposed before it completes: the features' flows
// awaiting a child check Completed after the await; left running when its parent removed it with
// RemoveChild / TryRemoveChild, so that a step awaiting it or chained on it is not run). Scheduler is the one the presentation was started on
// (the game thread's); HasChild tells whether a child of a type is running. OnException ends it with a failure of its
// work; a failure is logged.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;

namespace BRITEVEX.Viper
{
    public abstract class PresenterBase : IDisposable
    {
        private readonly CancellationTokenSource _dispose = new CancellationTokenSource();
        private readonly TaskCompletionSource<object> _completion =
            new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
        private readonly List<PresenterBase> _children = new List<PresenterBase>();
        private ILifetimeScope _scope;
        private PresenterBase _parent;
        private bool _removed;

        /// <summary>Cancelled once the presenter is disposed (after it completes, or with its parent).</summary>
        protected CancellationToken DisposeToken => _dispose.Token;

        public bool IsDisposed => _dispose.IsCancellationRequested;

        /// <summary>The scheduler the presentation runs on (the one it was started on; a child's is its parent's).</summary>
        protected TaskScheduler Scheduler { get; private set; } = TaskScheduler.Default;

        protected abstract Task OnInitialize();

        /// <summary>What OnInitialize returns when it starts its work without waiting for it.</summary>
        protected static Task<Monosyne.Unit> CompletedTask { get; } = Task.FromResult(Monosyne.Unit.Nothing);

        /// <summary>A failure of the presenter's work: the presenter ends with it.</summary>
        protected void OnException(Exception exception) => Fail(exception);

        protected abstract void OnDispose();

        /// <summary>The task that ends when the presenter completes (faulted when it failed).</summary>
        public Task Observe() => _completion.Task;

        protected void Complete() => Finish(() => _completion.TrySetResult(null));

        protected TChild AddChild<TChild>() where TChild : PresenterBase =>
            AddChild<TChild>((Action<ContainerBuilder>)null);

        /// <summary>A child given a value for its own constructor (the child's children are given theirs by it).</summary>
        protected TChild AddChild<TChild, TParam>(TParam param = default) where TChild : PresenterBase =>
            AddChildWith<TChild>(Given(param));

        protected TChild AddChild<TChild, TParam1, TParam2>(TParam1 param1, TParam2 param2 = default) where TChild : PresenterBase =>
            AddChildWith<TChild>(Given(param1), Given(param2));

        private static Autofac.Core.Parameter Given<T>(T value) =>
            value == null ? null : new TypedParameter(typeof(T), value);

        internal static void Provide<T>(ContainerBuilder builder, T value)
        {
            if (value != null)
                builder.RegisterInstance((object)value).As<T>().ExternallyOwned();
        }

        /// <summary>Starts the presenter made in the scope (the scope ends with it).</summary>
        internal void Start(ILifetimeScope scope)
        {
            _scope = scope;
            Scheduler = _parent?.Scheduler ?? TaskScheduler.Current;
            Task initialized;
            try
            {
                initialized = OnInitialize() ?? Task.CompletedTask;
            }
            catch (Exception e)
            {
                initialized = Task.FromException(e);
            }
            _initialization = initialized;
            initialized.ContinueWith(t => Fail(t.Exception.GetBaseException()),
                CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted | TaskContinuationOptions.ExecuteSynchronously,
                TaskScheduler.Default);
        }

        private Task _initialization;

        /// <summary>The task that ends when OnInitialize's work has ended (faulted when it failed).</summary>
        public Task ObserveInitialize() => _initialization ?? Task.CompletedTask;

        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(PresenterBase));

        /// <summary>Ends the presenter with the failure (logged).</summary>
        internal void Fail(Exception exception)
        {
            if (!IsDisposed && !_completion.Task.IsCompleted)
                Log.Warn($"{GetType().Name} failed", exception);
            Finish(() => _completion.TrySetException(exception));
        }

        protected void Finish(Func<bool> complete)
        {
            if (IsDisposed || !complete())
                return;
            _scopeEndsAfterCompleting = true;
            Dispose();
        }

        // A presenter that completes itself may still send a command through its scope's proxy right after Complete
        // (114's root opens the won machine, 125's XHunt milestone popup opens the arena): its scope ends on the
        // presentation's scheduler, once the work running now is done.
        private bool _scopeEndsAfterCompleting;

        protected TaskCompletionSource<object> Completion => _completion;

        /// <summary>Whether a child of the type is running.</summary>
        protected bool HasChild<TChild>() where TChild : PresenterBase
        {
            lock (_children)
                return _children.Exists(child => child is TChild);
        }

        /// <summary>Whether the presenter has ended (completed, failed or disposed).</summary>
        public bool Completed => IsDisposed || _completion.Task.IsCompleted;

        /// <summary>The children running now.</summary>
        protected IReadOnlyList<PresenterBase> Children
        {
            get
            {
                lock (_children)
                    return _children.ToArray();
            }
        }

        /// <summary>Ends the child (it is disposed; its Observe does not end).</summary>
        protected void RemoveChild(PresenterBase child)
        {
            if (child != null)
                child._removed = true;
            child?.Dispose();
        }

        /// <summary>Ends the child if it is one of this presenter's running children; whether it was.</summary>
        protected bool TryRemoveChild(PresenterBase child)
        {
            bool running;
            lock (_children)
                running = child != null && _children.Contains(child);
            if (running)
                RemoveChild(child);
            return running;
        }

        /// <summary>As AddChild with the value, with the configuration's registrations in the child's scope too.</summary>
        protected TChild AddChild<TChild, TParam>(TParam param, Action<ContainerBuilder> configuration) where TChild : PresenterBase =>
            AddChild<TChild>(b =>
            {
                configuration?.Invoke(b);
                Provide(b, param);
            });

        /// <summary>Adds a child made in its own scope with the configuration's registrations (none when null: then the
        /// scope adds no registrations of its own, so what it resolves is not reached through one more layer of scopes).</summary>
        protected TChild AddChild<TChild>(Action<ContainerBuilder> provide) where TChild : PresenterBase
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
            var own = Extensions.ViperRegistrationExtensions.OwnRegistrations(_scope, typeof(TChild));
            if (own != null)
                provide = provide == null ? own : own + provide;
            var scope = provide == null
                ? _scope.BeginLifetimeScope(typeof(TChild))
                : _scope.BeginLifetimeScope(typeof(TChild), provide);
            TChild child;
            try
            {
                child = scope.Resolve<TChild>();
            }
            catch
            {
                scope.Dispose();
                throw;
            }
            child._parent = this;
            lock (_children)
                _children.Add(child);
            child.Start(scope);
            return child;
        }

        /// <summary>Adds a child made in its own scope (with no registrations of its own) from the values given to it.</summary>
        private TChild AddChildWith<TChild>(params Autofac.Core.Parameter[] given) where TChild : PresenterBase
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
            var own = Extensions.ViperRegistrationExtensions.OwnRegistrations(_scope, typeof(TChild));
            var scope = own == null ? _scope.BeginLifetimeScope(typeof(TChild)) : _scope.BeginLifetimeScope(typeof(TChild), own);
            TChild child;
            try
            {
                child = scope.Resolve<TChild>(Array.FindAll(given, parameter => parameter != null));
            }
            catch
            {
                scope.Dispose();
                throw;
            }
            child._parent = this;
            lock (_children)
                _children.Add(child);
            child.Start(scope);
            return child;
        }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            _dispose.Cancel();
            List<PresenterBase> children;
            lock (_children)
            {
                children = new List<PresenterBase>(_children);
                _children.Clear();
            }
            foreach (var child in children)
                child.Dispose();
            if (_parent != null)
                lock (_parent._children)
                    _parent._children.Remove(this);
            try
            {
                OnDispose();
            }
            finally
            {
                // Disposed before it completed (not removed by its parent): whoever waits for it goes on with no result.
                if (!_removed)
                    _completion.TrySetResult(null);
                if (_scopeEndsAfterCompleting && _scope != null)
                    Task.Factory.StartNew(_scope.Dispose, CancellationToken.None, TaskCreationOptions.None, Scheduler);
                else
                    _scope?.Dispose();
            }
        }
    }

    public abstract class PresenterBase<TResult> : PresenterBase
    {
        /// <summary>The task that ends with the presenter's result.</summary>
        public async Task<TResult> ObserveWithResult()
        {
            await Observe();
            return (TResult)(Completion.Task.Result ?? default(TResult));
        }

        protected void Complete(TResult result) => Finish(() => Completion.TrySetResult(result));
    }
}
