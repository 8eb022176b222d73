// Stand-in for the framework's popup helper (BRITEVEX.AutofacExtensions.Controllers, CreateAndShowPopup): makes a popup
// (with the waiting overlay up while it is made), shows it on the given view context or the controller's own until it
// closes or the controller stops, and disposes it once it is off screen.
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
            IOverlayFactory overlayFactory, Func<IContentViewWithResult<T, TScene>> createPopup,
            IViewContext viewContext = null, IShowingBehavior<AbstractNode> showingBehavior = null)
            where TScene : AbstractNode
        {
            var context = viewContext ?? controller.ViewContext;
            return context.CreateAndShowPopup(() =>
            {
                using (overlayFactory?.Show(context))
                    return createPopup();
            }, controller.StopToken, showingBehavior);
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
        public static Task<OperationResult<T>> CreateAndShowPopup<T, TScene>(this ControllerBase controller,
            Func<IContentViewWithResult<T, TScene>> createPopup, IViewContext viewContext)
            where TScene : AbstractNode
        {
            return (viewContext ?? controller.ViewContext).CreateAndShowPopup(createPopup, controller.StopToken);
        }

        /// <summary>The same, until the popup closes or the token given ends.</summary>
        public static Task<OperationResult<T>> CreateAndShowPopup<T, TScene>(this ControllerBase controller,
            IOverlayFactory overlayFactory, Func<IContentViewWithResult<T, TScene>> createPopup,
            IViewContext viewContext, IShowingBehavior<AbstractNode> showingBehavior, System.Threading.CancellationToken cancellationToken)
            where TScene : AbstractNode
        {
            var context = viewContext ?? controller.ViewContext;
            return context.CreateAndShowPopup(() =>
            {
                using (overlayFactory?.Show(context))
                    return createPopup();
            }, cancellationToken, showingBehavior);
        }
    }
}
