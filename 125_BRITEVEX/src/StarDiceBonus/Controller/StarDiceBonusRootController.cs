/*
 * A controller that, once started, answers two event-bus requests by creating and adding a
 * StarDiceBonusController. The real request gives the child the current view as its canvas. The
 * fake request builds the child itself, passing a FakeStarDiceBonusApi resolved from the container
 * as its IStarDiceBonusApi, along with a child view context. Both subscriptions live in one
 * CompositeDisposable made in OnStart and disposed in OnStop and OnDispose. Each handler replies
 * UnitSerializable.Nothing only after the child controller's creation task completes.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Common.Processing;
using EventBus;
using EventBus.Events;
using EventBus.Events.Data;
using EventBus.Request.Subscribe;
using Monosyne;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using Autofac;
using ApiCommunication.Common;
using Core.Utils;
using SF.Common;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonuses.API.Contracts;
using BRITEVEX.Bonuses.API;
using BRITEVEX.Shared.Controllers;

namespace BRITEVEX.StarDiceBonus.Controller
{
    public class StarDiceBonusRootController : UIControllerBase
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IControllerFactory _controllerFactory;
        private readonly IObservableViewContext _observableViewContext;
        /// <summary>
        /// This is used only by the fake handler, to resolve FakeStarDiceBonusApi for each request.
        /// </summary>
        private readonly IComponentContext _componentContext;
        /// <summary>
        /// This is created in OnStart and disposed in both OnStop and OnDispose, which release the
        /// same two subscriptions.
        /// </summary>
        private CompositeDisposable _eventBusSubscriptions;

        public StarDiceBonusRootController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IEventBusSubscriber eventBusSubscriber,
            IControllerFactory controllerFactory,
            IObservableViewContext observableViewContext,
            IComponentContext componentContext) : base(uiFactory, overlayFactory)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _controllerFactory = controllerFactory;
            _observableViewContext = observableViewContext;
            _componentContext = componentContext;
        }

        /// <summary>
        /// Nothing is set up here; the subscriptions wait until OnStart.
        /// </summary>
        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // Requests use the "BRITEVEX.StarDiceBonus" channel; a caller must use the same channel and
            // names "PlayStarDiceBonus" or "PlayFakeStarDiceBonus" to reach these handlers.
            _eventBusSubscriptions = new CompositeDisposable(
                _eventBusSubscriber.SubscribeRequest<UnitSerializable, UnitSerializable>(
                    "BRITEVEX.StarDiceBonus",
                    "PlayStarDiceBonus", OnGetStarDiceBonus),
                _eventBusSubscriber.SubscribeRequest<UnitSerializable, UnitSerializable>(
                    "BRITEVEX.StarDiceBonus",
                    "PlayFakeStarDiceBonus", OnGetFakeStarDiceBonus));
        }

        /// <summary>
        /// The request payload and the cancellation source are ignored. The reply carries no data
        /// and signals only that the controller was created and added.
        /// </summary>
        private async Task<UnitSerializable> OnGetStarDiceBonus(UnitSerializable unitSerializable, System.Threading.CancellationTokenSource cancellationTokenSource)
        {
            await this.CreateAndAddController<StarDiceBonusController, Unit>(
                _controllerFactory, OverlayFactory, c =>
                {
                    // The canvas is read from the observable context when this callback runs, so
                    // it takes whatever view is current at that moment.
                    c.SetCanvas(_observableViewContext.ViewContext.View);
                });

            return UnitSerializable.Nothing;
        }

        /// <summary>
        /// Unlike the real handler, this callback constructs the controller itself through
        /// CreateEx. That injects the fake API where the controller expects an IStarDiceBonusApi.
        /// The child also receives its own child of this controller's view context.
        /// </summary>
        private async Task<UnitSerializable> OnGetFakeStarDiceBonus(UnitSerializable unitSerializable, System.Threading.CancellationTokenSource cancellationTokenSource)
        {
            await this.CreateAndAddController<StarDiceBonusController, Unit>(
                _controllerFactory, OverlayFactory, cc =>
                {
                    return cc.CreateEx<StarDiceBonusController, IStarDiceBonusApi>(
                        _componentContext.Resolve<FakeStarDiceBonusApi>());
                }, null, null, ViewContext.CreateChild());

            return UnitSerializable.Nothing;
        }

        protected override void OnStop()
        {
            // After this, requests to either name no longer reach this controller.
            _eventBusSubscriptions.Dispose();
        }

        protected override void OnDispose()
        {
            // This disposes the same composite as OnStop.
            _eventBusSubscriptions.Dispose();
        }
    }
}
