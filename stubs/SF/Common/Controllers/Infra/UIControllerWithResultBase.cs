// Stand-in for the framework's UI controller with a result (SF.Common.Controllers.Infra.UIControllerWithResultBase<T>): a controller
// with a result that makes its views with the UI factory and shows the waiting overlay with the overlay factory. The
// non-generic one completes with Monosyne.Unit.
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Controllers;
using Monosyne.Scene.V3;
using SF.Common.UI;
using Core;
using SF.Common.View;

namespace SF.Common.Controllers.Infra
{
    public abstract class UIControllerWithResultBase<T> : ControllerWithResultBase<T>
    {
        protected UIControllerWithResultBase(IUIFactory uiFactory, IOverlayFactory overlayFactory)
        {
            UIFactory = uiFactory;
            OverlayFactory = overlayFactory;
        }

        protected IUIFactory UIFactory { get; }

        protected IOverlayFactory OverlayFactory { get; }

        protected new void Complete(T complete)
        {
            base.Complete(complete);
        }

        /// <summary>Shows a popup on the view context given (else the controller's), as UIControllerBase does (125/Adventures' popups).</summary>
        protected Task<OperationResult<TResult>> ShowPopup<TResult>(PopupV3<TResult> popup, IViewContext viewContext = null,
            IShowingBehavior<AbstractNode> showingBehavior = null) =>
            ControllerExtensions.ShowPopup(this, popup, viewContext, showingBehavior);
    }

    /// <summary>A UI controller with a result whose views are nodes of TNode (the stand-in's views are all nodes).</summary>
    public abstract class UIControllerWithResultBase<T, TNode> : UIControllerWithResultBase<T>
    {
        protected UIControllerWithResultBase(IUIFactory uiFactory, IOverlayFactory overlayFactory) : base(uiFactory, overlayFactory)
        {
        }
    }

    public abstract class UIControllerWithResultBase : UIControllerWithResultBase<Monosyne.Unit>
    {
        protected UIControllerWithResultBase(IUIFactory uiFactory, IOverlayFactory overlayFactory) : base(uiFactory, overlayFactory)
        {
        }
    }
}
