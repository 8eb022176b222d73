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
        /// <summary>The same, until the given token (or the controller's stop) ends it.</summary>
        public static async Task<OperationResult<T>> CreateAndShowPopup<T, TScene>(this ControllerBase controller,
            IOverlayFactory overlayFactory, Func<IContentViewWithResult<T, TScene>> createPopup,
            IViewContext viewContext, IShowingBehavior<AbstractNode> showingBehavior, System.Threading.CancellationToken cancellationToken)
            where TScene : AbstractNode
        {
            var context = viewContext ?? controller.ViewContext;
            using (var token = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(controller.StopToken, cancellationToken))
                return await context.CreateAndShowPopup(() =>
                {
                    using (overlayFactory?.Show(context))
                        return createPopup();
                }, token.Token, showingBehavior);
        }

        public static Task<OperationResult<T>> CreateAndShowPopup<T, TScene>(this ControllerBase controller,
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
    }
}
