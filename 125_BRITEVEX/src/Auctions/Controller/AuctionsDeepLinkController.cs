/*
 * Answers the "Auctions"/"OpenMainScreen" bus request by running the auction preview main screen
 * controller with the deep-link model it carries. The subscription lasts from OnInitialize to
 * OnDispose. Each request runs under a token that cancels when either the requester cancels or
 * this controller stops.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Subscribe;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Controller.Popup;
using BRITEVEX.Auctions.View.Popup;
using Monosyne.Ext;

namespace BRITEVEX.Auctions.Controller
{
    public class AuctionsDeepLinkController : ControllerBase
    {
        private readonly IEventBusSubscriber _busSubscriber;
        private readonly IControllerRunner _controllerRunner;

        private IDisposable _subscriptions;

        public AuctionsDeepLinkController(IEventBusSubscriber busSubscriber, IControllerRunner controllerRunner)
        {
            _busSubscriber = busSubscriber;
            _controllerRunner = controllerRunner;
        }

        protected override void OnInitialize()
        {
            _subscriptions = _busSubscriber.SubscribeRequest<AuctionsDeepLinkRequestModel, UnitSerializable>("Auctions", "OpenMainScreen", HandleDeepLinkRequest);
        }

        private Task<UnitSerializable> HandleDeepLinkRequest(AuctionsDeepLinkRequestModel model, CancellationTokenSource cts)
        {
            // The linked source fires if either the request's token or StopToken cancels. Finally
            // disposes it once the chain ends, whatever the outcome.
            var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cts.Token, StopToken);
            return ShowAuctionPreview(model,  linkedCts.Token).Then(popupResult =>
            {
                // The popup result is discarded, so the requester only learns that the screen has
                // closed.
                return Task.FromResult(new UnitSerializable());
            }, linkedCts.Token).Finally(linkedCts.Dispose);
        }

        private Task<AuctionsPopupResult> ShowAuctionPreview(AuctionsDeepLinkRequestModel model, CancellationToken token)
		{
            // The child view context shares the linked token, so its views end with the request.
            return _controllerRunner.Run<AuctionsPreviewMainScreenController, AuctionsDeepLinkRequestModel, AuctionsPopupResult>(this, model, null, null, ViewContext.CreateChild(token), token);
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            TypeExtensions.DisposeIfNotNull(_subscriptions);
        }
    }
}
