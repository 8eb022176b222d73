// Stand-in for the framework's popup helper (BRITEVEX.AutofacExtensions.Controllers, CreateAndShowPopup): makes a popup
// (with the waiting overlay up while it is made), shows it on the given view context or the controller's own until it
// closes or the controller stops (or the token given ends), and disposes it once it is off screen. The controller may
// come by its contract (IControllerBase), as commands hold the controller they show on.
using System;
using System.Threading.Tasks;
using Core;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;

namespace BRITEVEX.AutofacExtensions.Controllers
{
    public static class PopupControllerExtensions
    {
        public static Task<OperationResult<T>> CreateAndShowPopup<T, TScene>(this IControllerBase controller,
            IOverlayFactory overlayFactory, Func<IContentViewWithResult<T, TScene>> viewFactory,
            IViewContext viewContext = null, IShowingBehavior<AbstractNode> showingBehavior = null,
            System.Threading.CancellationToken cancellationToken = default)
            where TScene : AbstractNode
        {
            var context = viewContext ?? controller.ViewContext;
            return context.CreateAndShowPopup(() =>
            {
                using (overlayFactory?.Show(context))
                    return viewFactory();
            }, cancellationToken.CanBeCanceled ? cancellationToken : controller.StopToken, showingBehavior);
        }

        /// <summary>The same, until the popup closes or the stop token given ends (with the showing behaviour given, if any).</summary>
        public static Task<OperationResult<T>> CreateAndShowPopup<T, TScene>(this IControllerBase controller,
            IOverlayFactory overlayFactory, Func<IContentViewWithResult<T, TScene>> viewFactory, System.Threading.CancellationToken stopToken,
            IViewContext viewContext = null, IShowingBehavior<AbstractNode> showingBehavior = null)
            where TScene : AbstractNode
        {
            return controller.CreateAndShowPopup(overlayFactory, viewFactory, viewContext, showingBehavior, stopToken);
        }

        /// <summary>Shows the popup on the controller's view context until it closes or the controller stops.</summary>
        public static Task<OperationResult<T>> CreateAndShowPopup<T, TScene>(this IControllerBase controller,
            IOverlayFactory overlayFactory, Func<IContentViewWithResult<T, TScene>> factory)
            where TScene : AbstractNode
        {
            return controller.CreateAndShowPopup(overlayFactory, factory, null, null, default(System.Threading.CancellationToken));
        }

        /// <summary>Shows the popup on the controller's view context until it closes or the token given ends.</summary>
        public static Task<OperationResult<T>> CreateAndShowPopup<T, TScene>(this IControllerBase controller,
            IOverlayFactory overlayFactory, Func<IContentViewWithResult<T, TScene>> factory, System.Threading.CancellationToken token)
            where TScene : AbstractNode
        {
            return controller.CreateAndShowPopup(overlayFactory, factory, null, null, token);
        }

        /// <summary>Shows the popup on the controller's view context until it closes or the controller stops.</summary>
        public static Task<OperationResult<T>> CreateAndShowPopup<T, TScene>(this IControllerBase controller,
            Func<IContentViewWithResult<T, TScene>> viewFactory)
            where TScene : AbstractNode
        {
            return controller.ViewContext.CreateAndShowPopup(viewFactory, controller.StopToken);
        }

        /// <summary>The popup made by the function, shown on the controller's own view context until it closes or the controller stops.</summary>
        public static Task<OperationResult<T>> CreateAndShowPopup<T, TController, TScene>(this TController controller,
            Func<IContentViewWithResult<T, TScene>> createPopup)
            where TController : ControllerBase
            where TScene : AbstractNode
        {
            return controller.ViewContext.CreateAndShowPopup(createPopup, controller.StopToken);
        }

        /// <summary>Shows the popup in the view context (a child of the controller's) until it closes.</summary>
        public static Task<OperationResult<T>> CreateAndShowPopup<T, TScene>(this IControllerBase controller,
            Func<IContentViewWithResult<T, TScene>> createPopup, IViewContext viewContext)
            where TScene : AbstractNode
        {
            return (viewContext ?? controller.ViewContext).CreateAndShowPopup(createPopup, controller.StopToken);
        }
    }
}
