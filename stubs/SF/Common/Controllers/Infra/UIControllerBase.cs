// Stand-in for the framework's UI controller (SF.Common.Controllers.Infra.UIControllerBase): a controller that makes its
// views with the UI factory, shows the waiting overlay with the overlay factory, and shows its popups on its view
// context (each popup is disposed once it is off screen); a view made for it (Create) is made under its overlay.
using System;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Controllers;
using Core;
using SF.Common.Controllers.Extensions;
using SF.Common.UI;
using SF.Common.View;

namespace SF.Common.Controllers.Infra
{
    public abstract class UIControllerBase : ControllerBase
    {
        protected UIControllerBase(IUIFactory uiFactory, IOverlayFactory overlayFactory)
        {
            UIFactory = uiFactory;
            OverlayFactory = overlayFactory;
        }

        protected IUIFactory UIFactory { get; }

        public IOverlayFactory OverlayFactory { get; }

        /// <summary>Makes a view for the controller under its overlay; empty (cancelled) when the controller stopped meanwhile.</summary>
        public Task<OperationResult<T>> Create<T>(Func<T> create) => this.Create(OverlayFactory, create);

        protected Task<OperationResult<T>> ShowPopup<T>(PopupV3<T> popup) => ControllerExtensions.ShowPopup(this, popup);
    }
}
