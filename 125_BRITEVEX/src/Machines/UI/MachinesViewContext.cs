/*
 * Wraps an inner ViewContext and ties each Show, ShowModal and Lock call to a HoldAction whose
 * lock and unlock callbacks raise this class's ContextLocked and ContextUnlocked events. The
 * public constructor builds the inner context and registers the instance with the view context
 * register. Lock and CreateChild return wrappers built by the private constructor; these share the
 * same HoldAction but are not registered. A Lock wrapper keeps the hold that Lock took until the
 * wrapper is disposed, while Show and ShowModal release their hold when their call finishes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Core.UI;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.View;
using SF.Common.UI;
using SF.Common.UI.ViewContext;

namespace BRITEVEX.Machines.UI
{
    public class MachinesViewContext : IViewContext, IViewContext<ContainerNode>, IDisposable
    {
        #region Fields

        /// <summary>
        /// Every member delegates to this inner context, which is cast to
        /// IViewContext&lt;ContainerNode&gt; for View and to IDisposable in Dispose.
        /// </summary>
        private readonly IViewContext _viewContext;
        private readonly HoldAction _holdAction;
        /// <summary>
        /// True only for wrappers returned by Lock, so that disposing them releases the hold Lock
        /// took.
        /// </summary>
        private readonly bool _releaseOnDispose;
        /// <summary>
        /// Set only by the public constructor; it is null in wrappers from the private constructor,
        /// which makes Dispose skip unregistering.
        /// </summary>
        private IViewContextRegister _viewContextRegister;

        #endregion

        #region Events

        /// <summary>
        /// Both events start with empty handlers so that DoLock and DoUnlock can invoke them
        /// without a null check.
        /// </summary>
        public event Action ContextLocked = () => { };
        public event Action ContextUnlocked = () => { };

        #endregion

        #region Factories

        public delegate MachinesViewContext Factory(ContainerNode view);

        #endregion

        #region Contructors

        public MachinesViewContext(ContainerNode view, INavigationStack navigationStack, IViewContextRegister viewContextRegister)
        {
            _viewContext = new ViewContext(view, navigationStack, viewContextRegister, nameof(MachinesViewContext), true);
            // DoLock and DoUnlock are bound to this instance, so wrappers that share this
            // HoldAction still raise this instance's events.
            _holdAction = new HoldAction(DoLock, DoUnlock, false);
            _viewContextRegister = viewContextRegister;
            _viewContextRegister.Register(this);
        }

        private MachinesViewContext(IViewContext viewContext, HoldAction holdAction, bool releaseOnDispose)
        {
            _viewContext = viewContext;
            _holdAction = holdAction;
            _releaseOnDispose = releaseOnDispose;
        }

        #endregion

        #region IViewContext

        public ContainerNode View
        {
            get { return ((IViewContext<ContainerNode>)_viewContext).View; }
        }

        public string Id
        {
            get { return _viewContext.Id; }
        }

        public bool IsLocked
        {
            get { return _viewContext.IsLocked; }
        }

        public async Task<OperationResult<T>> ShowModal<T, TContentScene>(IContentViewWithResult<T, TContentScene> contentViewWithResult, CancellationToken cancellationToken, IShowingBehavior<AbstractNode> showingBehavior = null)
            where TContentScene : AbstractNode
        {
            // The hold is taken before awaiting and released after, also when the inner call throws.
            _holdAction.Hold();
            try
            {
                return await _viewContext.ShowModal(contentViewWithResult, cancellationToken, showingBehavior);
            }
            finally
            {
                _holdAction.Release();
            }
        }

        /// <summary>
        /// Wraps the single-parameter content view and passes it to ShowModal again, so the call
        /// goes through the hold and release of the overload above.
        /// </summary>
        public Task<OperationResult<T>> ShowModal<T>(IContentViewWithResult<T> contentViewWithResult, CancellationToken cancellationToken, IShowingBehavior<AbstractNode> showingBehavior = null)
        {
            var c = new ContentViewWithResultWrapper<T>(contentViewWithResult);
            return ShowModal(c, cancellationToken, showingBehavior);
        }

        public async Task<OperationResult<T>> Show<T, TContentScene>(IContentViewWithResult<T, TContentScene> contentViewWithResult, CancellationToken cancellationToken, IShowingBehavior<AbstractNode> showingBehavior = null)
            where TContentScene : AbstractNode
        {
            _holdAction.Hold();
            try
            {
                return await _viewContext.Show(contentViewWithResult, cancellationToken, showingBehavior);
            }
            finally
            {
                _holdAction.Release();
            }
        }

        /// <summary>
        /// On success the hold is not released here: it passes to the returned wrapper and is
        /// released when that wrapper is disposed. If the inner Lock throws, the hold is released
        /// before the exception is rethrown.
        /// </summary>
        public async Task<IViewContext> Lock(CancellationToken cancellationToken = default(CancellationToken))
        {
            _holdAction.Hold();
            IViewContext viewContext;
            try
            {
                viewContext = await _viewContext.Lock(cancellationToken);
            }
            catch
            {
                _holdAction.Release();
                throw;
            }
            return new MachinesViewContext(viewContext, _holdAction, true);
        }

        /// <summary>
        /// The child shares this HoldAction but does not release it on dispose, because it took no
        /// hold of its own.
        /// </summary>
        public IViewContext CreateChild(CancellationToken cancellationToken = default(CancellationToken))
        {
            var viewContext = _viewContext.CreateChild(cancellationToken);
            return new MachinesViewContext(viewContext, _holdAction, false);
        }

        /// <summary>
        /// Releases a held lock first, then unregisters if this instance was registered, and
        /// finally disposes the inner context.
        /// </summary>
        public void Dispose()
        {
            if (_releaseOnDispose)
            {
                _holdAction.Release();
            }

            if (_viewContextRegister != null)
            {
                _viewContextRegister.Unregister(this);    
            }

            ((IDisposable)_viewContext).Dispose();
        }

        #endregion

        #region Private members

        private void DoLock()
        {
            ContextLocked();
        }

        private void DoUnlock()
        {
            ContextUnlocked();
        }

        #endregion

        public bool IsAlive { get { return _viewContext.IsAlive; } }
    }
}
