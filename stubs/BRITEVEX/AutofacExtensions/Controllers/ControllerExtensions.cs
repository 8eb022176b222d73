// Stand-in for the framework's controller helpers (BRITEVEX.AutofacExtensions.Controllers.ControllerExtensions): show a
// popup for a controller (on its view context unless another is given; the popup is disposed once it is off screen),
// and make a child controller with a result, run it under a parent and wait for it (removed when it completes or when
// the token, the parent's end or its own end cuts it short, which gives a cancelled result; under a disposed parent none
// is made); the child's builder may be started by the caller's own function.
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using Core;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.AutofacExtensions.Controllers
{
    public static class ControllerExtensions
    {
        public static Task<OperationResult<T>> ShowPopup<T>(this IControllerBase controller, PopupV3<T> popup,
            IViewContext viewContext = null, IShowingBehavior<AbstractNode> showingBehavior = null)
        {
            popup.ViewContext = viewContext ?? controller.ViewContext;
            return popup.ViewContext.CreateAndShowPopup<T, AbstractNode>(() => popup, controller.StopToken, showingBehavior);
        }

        /// <summary>The same, until the token (as well as the controller's end) cuts it short.</summary>
        public static async Task<OperationResult<T>> ShowPopup<T>(this IControllerBase controller, PopupV3<T> popup,
            IViewContext viewContext, IShowingBehavior<AbstractNode> showingBehavior, CancellationToken cancellationToken)
        {
            popup.ViewContext = viewContext ?? controller.ViewContext;
            using (var token = CancellationTokenSource.CreateLinkedTokenSource(controller.StopToken, cancellationToken))
                return await popup.ViewContext.CreateAndShowPopup<T, AbstractNode>(() => popup, token.Token, showingBehavior);
        }

        /// <summary>The same with the default showing behaviour.</summary>
        public static Task<OperationResult<T>> ShowPopup<T>(this ControllerBase controller, PopupV3<T> popup,
            IViewContext viewContext, CancellationToken cancellationToken) =>
            controller.ShowPopup(popup, viewContext, null, cancellationToken);

        /// <summary>Shows the view on the controller's context until it closes, the controller stops or the linked token ends.</summary>
        public static async Task<OperationResult<T>> ShowPopup<T>(this IControllerBase controller, IContentViewWithResult<T, AbstractNode> popup,
            IShowingBehavior<AbstractNode> behavior = null, CancellationToken linkedToken = default(CancellationToken))
        {
            using (var token = CancellationTokenSource.CreateLinkedTokenSource(controller.StopToken, linkedToken))
                return await controller.ViewContext.Show(popup, token.Token, behavior);
        }

        /// <summary>Shows the view on the view context given (else the controller's) until it closes or the controller stops.</summary>
        public static Task<OperationResult<T>> ShowPopup<T>(this IControllerBase controller, IContentViewWithResult<T, AbstractNode> popup,
            IViewContext viewContext)
        {
            return (viewContext ?? controller.ViewContext).Show(popup, controller.StopToken, null);
        }

        public static bool IsAlive(this ControllerBase controller) => controller.IsControllerAlive;

        /// <summary>Whether the controller, known by its contract, is alive.</summary>
        public static bool IsAlive(this IControllerBase controller) => (controller as ControllerBase)?.IsControllerAlive ?? false;

        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this ControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, Action<TController> controllerInitializer,
            object parameter = null, IViewContext viewContext = null, CancellationToken stopToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>
        {
            return controllerFactory.CreateAndAddController<TController, TResult>(parent, overlayFactory, controllerInitializer, parameter,
                viewContext, stopToken);
        }

        /// <summary>The same, the child's initializer and view context named as 125/Adventures names them.</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this ControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, IViewContext viewContext = null,
            Action<TController> processingBehavior = null)
            where TController : ControllerWithResultBase<TResult>
        {
            return controllerFactory.CreateAndAddController<TController, TResult>(parent, overlayFactory, processingBehavior, null, viewContext);
        }

        /// <summary>The same, with nothing to set on the child before it starts.</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this ControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory)
            where TController : ControllerWithResultBase<TResult>
        {
            return controllerFactory.CreateAndAddController<TController, TResult>(parent, overlayFactory, null);
        }

        /// <summary>The same, the child's builder started by the given function (create) before initializeAction is set on it.</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this ControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, Func<IControllerFactory, ControllerBuilder<TController>> create,
            Action<TController> initializeAction = null)
            where TController : ControllerWithResultBase<TResult>
        {
            return parent.CreateAndAddController<TController, TResult>(controllerFactory, overlayFactory, create, initializeAction, null, null);
        }

        /// <summary>The same, on the view context given (else the parent's), with nothing to set on the child.</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this ControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, Func<IControllerFactory, ControllerBuilder<TController>> create,
            IViewContext viewContext)
            where TController : ControllerWithResultBase<TResult>
        {
            return parent.CreateAndAddController<TController, TResult>(controllerFactory, overlayFactory, create, null, null, viewContext);
        }

        /// <summary>The same, on the view context given (else the parent's), cut short by the token.</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this ControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, Func<IControllerFactory, ControllerBuilder<TController>> create,
            IViewContext viewContext, CancellationToken stopToken)
            where TController : ControllerWithResultBase<TResult>
        {
            return parent.CreateAndAddController<TController, TResult>(controllerFactory, overlayFactory, create, null, null, viewContext, stopToken);
        }

        /// <summary>The same, under a parent handed on as IControllerBase (a controller).</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this IControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, Func<IControllerFactory, ControllerBuilder<TController>> create,
            IViewContext viewContext = null, CancellationToken stopToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>
        {
            return ((ControllerBase)parent).CreateAndAddController<TController, TResult>(controllerFactory, overlayFactory, create, null, null, viewContext, stopToken);
        }

        /// <summary>The same with something set on the child before it starts, under a parent handed on as IControllerBase.</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this IControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, Func<IControllerFactory, ControllerBuilder<TController>> create,
            Action<TController> initializeAction)
            where TController : ControllerWithResultBase<TResult>
        {
            return ((ControllerBase)parent).CreateAndAddController<TController, TResult>(controllerFactory, overlayFactory, create, initializeAction, null, null);
        }

        /// <summary>The same, on the view context given (else the parent's); the argument is the one create gave the builder.</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this ControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, Func<IControllerFactory, ControllerBuilder<TController>> create,
            Action<TController> initializeAction, object parameter, IViewContext viewContext)
            where TController : ControllerWithResultBase<TResult>
        {
            var controller = create(controllerFactory)
                .WithContext(viewContext ?? parent.ViewContext)
                .Set(c => initializeAction?.Invoke(c))
                .Build();
            return RunUnder(parent, controller, default(CancellationToken));
        }

        /// <summary>The same, under a parent handed on as IControllerBase (a controller).</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this IControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, Action<TController> initializeAction,
            object parameter = null, IViewContext viewContext = null, CancellationToken stopToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>
        {
            return controllerFactory.CreateAndAddController<TController, TResult>((ControllerBase)parent, overlayFactory, initializeAction, parameter,
                viewContext, stopToken);
        }

        /// <summary>The same, the token named as some callers name it.</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this ControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, Action<TController> initializeAction,
            IViewContext viewContext, CancellationToken cancellationToken)
            where TController : ControllerWithResultBase<TResult>
        {
            return controllerFactory.CreateAndAddController<TController, TResult>(parent, overlayFactory, initializeAction, null,
                viewContext, cancellationToken);
        }

        /// <summary>The same under a parent handed on as IControllerBase, the child resolved in the lifetime scope given (a machine's own).</summary>
        public static Task<OperationResult<TResult>> CreateAndAddControllerWithScope<TController, TResult>(this IControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, global::Autofac.ILifetimeScope scope, Action<TController> initializeAction,
            IViewContext viewContext = null, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>
        {
            return controllerFactory.CreateAndAddController<TController, TResult>((ControllerBase)parent, overlayFactory, initializeAction, scope,
                viewContext, cancellationToken);
        }

        /// <summary>The same with an argument for the child's constructor (the machines' popups pass none), the child resolved in the scope given.</summary>
        public static Task<OperationResult<TResult>> CreateAndAddControllerWithScope<TController, TResult>(this IControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, global::Autofac.ILifetimeScope scope, Action<TController> initializeAction,
            object parameter, IViewContext viewContext, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>
        {
            var parentController = (ControllerBase)parent;
            if (parameter == null)
                return controllerFactory.CreateAndAddController<TController, TResult>(parentController, overlayFactory, initializeAction, scope,
                    viewContext, cancellationToken);
            if (parentController.IsDisposed)
                return Task.FromResult(new OperationResult<TResult>());
            var controller = controllerFactory.CreateEx<TController>(parameter, scope)
                .WithContext(viewContext ?? parentController.ViewContext)
                .Set(c => initializeAction?.Invoke(c))
                .Build();
            return RunUnder(parentController, controller, cancellationToken);
        }

        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this IControllerFactory controllerFactory,
            ControllerBase parent, IOverlayFactory overlayFactory, Action<TController> initializeAction,
            object parameter = null, IViewContext viewContext = null, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>
        {
            // Nothing runs under a parent that has been disposed (its session may be gone): no result.
            if (parent.IsDisposed)
                return Task.FromResult(new OperationResult<TResult>());
            var controller = controllerFactory.CreateEx<TController>(parameter)
                .WithContext(viewContext ?? parent.ViewContext)
                .Set(c => initializeAction?.Invoke(c))
                .Build();
            return RunUnder(parent, controller, cancellationToken);
        }

        /// <summary>
        /// The same with the child's parameter typed, under a parent handed on as IControllerBase (a controller); the
        /// child's builder started by the given function (create) when one is given, else made with the parameter.
        /// </summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TParameter, TResult>(this IControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, TParameter parameter,
            Action<TController> initializeAction = null, Func<IControllerFactory, ControllerBuilder<TController>> create = null,
            IViewContext viewContext = null, CancellationToken cancellationToken = default(CancellationToken))
            where TController : ControllerWithResultBase<TResult>
        {
            var parentController = (ControllerBase)parent;
            if (create == null)
                return controllerFactory.CreateAndAddController<TController, TResult>(parentController, overlayFactory, initializeAction,
                    parameter, viewContext, cancellationToken);
            if (parentController.IsDisposed)
                return Task.FromResult(new OperationResult<TResult>());
            var controller = create(controllerFactory)
                .WithContext(viewContext ?? parentController.ViewContext)
                .Set(c => initializeAction?.Invoke(c))
                .Build();
            return RunUnder(parentController, controller, cancellationToken);
        }

        /// <summary>The same, ended by the token as 123's clan commands name it (disposeToken).</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TParameter, TResult>(this IControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, TParameter parameter,
            IViewContext viewContext, CancellationToken disposeToken)
            where TController : ControllerWithResultBase<TResult>
        {
            return parent.CreateAndAddController<TController, TParameter, TResult>(controllerFactory, overlayFactory, parameter,
                null, null, viewContext, disposeToken);
        }

        /// <summary>
        /// The same, called on a controller factory with the parent and the factory handed in (123's clan lobby
        /// controllers call it so).
        /// </summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this IControllerFactory controllerFactory,
            ControllerBase parent, IControllerFactory childFactory, IOverlayFactory overlayFactory, Action<TController> initializeAction,
            object parameter = null, IViewContext viewContext = null)
            where TController : ControllerWithResultBase<TResult>
        {
            return childFactory.CreateAndAddController<TController, TResult>(parent, overlayFactory, initializeAction, parameter, viewContext);
        }

        /// <summary>The same, the view context named as 125's social bonus names it (context).</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TParameter, TResult>(this IControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, TParameter parameter,
            Action<TController> initializeAction, IViewContext context, CancellationToken cancellationToken)
            where TController : ControllerWithResultBase<TResult>
        {
            return parent.CreateAndAddController<TController, TParameter, TResult>(controllerFactory, overlayFactory, parameter,
                initializeAction, null, context, cancellationToken);
        }

        /// <summary>The same, the token named as 125's level rush names it.</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this ControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, Action<TController> initializeAction,
            IViewContext viewContext, CancellationToken token, object parameter = null)
            where TController : ControllerWithResultBase<TResult>
        {
            return controllerFactory.CreateAndAddController<TController, TResult>(parent, overlayFactory, initializeAction, parameter,
                viewContext, token);
        }

        /// <summary>The same in the given view context, the context named as some callers name it.</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this IControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, IViewContext context)
            where TController : ControllerWithResultBase<TResult>
        {
            return controllerFactory.CreateAndAddController<TController, TResult>((ControllerBase)parent, overlayFactory, null, null, context);
        }

        /// <summary>The same with something set on the child before it starts, in the given view context.</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this IControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, Action<TController> initializeAction, IViewContext context)
            where TController : ControllerWithResultBase<TResult>
        {
            return controllerFactory.CreateAndAddController<TController, TResult>((ControllerBase)parent, overlayFactory, initializeAction, null, context);
        }

        /// <summary>
        /// The same, the child's builder started by the given function (create) under the given view context (its own
        /// when none is given), ended by the token.
        /// </summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this ControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, Func<IControllerFactory, ControllerBuilder<TController>> create,
            Action<TController> initializeAction, object parameter, IViewContext viewContext, CancellationToken cancellationToken)
            where TController : ControllerWithResultBase<TResult>
        {
            if (parent.IsDisposed)
                return Task.FromResult(new OperationResult<TResult>());
            var controller = create(controllerFactory)
                .WithContext(viewContext ?? parent.ViewContext)
                .Set(c => initializeAction?.Invoke(c))
                .Build();
            return RunUnder(parent, controller, cancellationToken);
        }

        /// <summary>The same, under a parent handed on as IControllerBase (a controller).</summary>
        public static Task<OperationResult<TResult>> CreateAndAddController<TController, TResult>(this IControllerBase parent,
            IControllerFactory controllerFactory, IOverlayFactory overlayFactory, Func<IControllerFactory, ControllerBuilder<TController>> create,
            Action<TController> initializeAction, object parameter, IViewContext viewContext, CancellationToken cancellationToken)
            where TController : ControllerWithResultBase<TResult>
        {
            return ((ControllerBase)parent).CreateAndAddController<TController, TResult>(controllerFactory, overlayFactory, create,
                initializeAction, parameter, viewContext, cancellationToken);
        }

        /// <summary>The popup helper's CreateAndShowPopup, as 125's Calendar calls it on this class.</summary>
        public static Task<OperationResult<T>> CreateAndShowPopup<T>(ControllerBase controller, IOverlayFactory overlayFactory,
            Func<IContentViewWithResult<T, AbstractNode>> createPopup, IViewContext viewContext, IShowingBehavior<AbstractNode> showingBehavior) =>
            PopupControllerExtensions.CreateAndShowPopup(controller, overlayFactory, createPopup, viewContext, showingBehavior);

        internal static async Task<OperationResult<TResult>> RunUnder<TResult>(ControllerBase parent,
            ControllerWithResultBase<TResult> controller, CancellationToken cancellationToken)
        {
            var cut = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            using (cancellationToken.Register(() => cut.TrySetResult(true)))
            using (parent.DisposeToken.Register(() => cut.TrySetResult(true)))
            using (controller.DisposeToken.Register(() => cut.TrySetResult(true)))
            {
                parent.AddController(controller);
                var ended = await Task.WhenAny(controller.Result, cut.Task);
                parent.RemoveController(controller);
                return ended == controller.Result && controller.Result.Status == TaskStatus.RanToCompletion
                    ? new OperationResult<TResult>(controller.Result.Result)
                    : new OperationResult<TResult>();
            }
        }
    }
}
