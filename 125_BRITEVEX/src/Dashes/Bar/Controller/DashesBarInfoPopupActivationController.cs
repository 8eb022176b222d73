/*
 * Opens the info popup when an "OpenInfo" request arrives on the event bus. The handler looks up
 * the requested view context, covers it with an overlay and runs the popup controller until it
 * finishes. Cancellation comes from either the request's token source or this controller stopping.
 * The subscription exists only between start and stop.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Dashes.Bar.Contracts;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.Controller;

namespace BRITEVEX.Dashes.Bar.Controller
{
    public class DashesBarInfoPopupActivationController : ControllerBase
    {
        private readonly IEventBusSubscriber _subscriber;
        private readonly IControllerRunner _controllerRunner;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IViewContextProvider _viewContextProvider;
        private IDisposable _openInfoSubscription;

        public DashesBarInfoPopupActivationController(IEventBusSubscriber subscriber, IControllerRunner controllerRunner, IOverlayFactory overlayFactory, IViewContextProvider viewContextProvider)
        {
            _subscriber = subscriber;
            _controllerRunner = controllerRunner;
            _overlayFactory = overlayFactory;
            _viewContextProvider = viewContextProvider;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // The request gets no response, but the returned task keeps the request open until the
            // popup closes.
            _openInfoSubscription = _subscriber.SubscribeRequestWithoutResponse<OpenInfoData>("BRITEVEX.Dashes.Bar", "OpenInfo", OnOpenInfo);
        }

        private async Task OnOpenInfo(OpenInfoData data, CancellationTokenSource cts)
        {
            // The linked source cancels the popup when either the requester cancels or this
            // controller stops.
            var linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cts.Token, StopToken);
            // An unknown view context ends the request quietly with nothing shown. The linked
            // source is disposed here because the `using` below is never reached.
            if (!_viewContextProvider.TryGet(data.ViewContextId, out var context))
            {
                linkedTokenSource.Dispose();
                return;
            }
            
            var overlay = _overlayFactory.Show(context);
            
            // The overlay and token source are disposed once the popup's task ends, including when
            // it throws or is canceled.
            using (linkedTokenSource)
            using (overlay)
            {
                await OpenInfo(context, linkedTokenSource.Token);
            }
        }

        private Task<DashesPopupResult> OpenInfo(IViewContext context, CancellationToken token)
        {
            return _controllerRunner.Run<DashesBarInfoPopupController, DashesPopupResult>(this, null, null, context, token);
        }

        protected override void OnStop()
        {
            _openInfoSubscription.DisposeIfNotNull();
        }

        protected override void OnDispose()
        {
        }
    }
}
