/*
 * Listens on the event bus for two requests that open a resource selector and runs the matching
 * selector controller as a child of this one. OnInitialize subscribes both handlers on the
 * ResourceSelector topic, and OnDispose ends the subscriptions. A request gets its reply only
 * after the selector controller finishes. It is answered with nothing at once when this controller
 * is no longer alive or when the IsResourceSelectorEnabled user setting is missing or false.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Subscribe;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using SF.Common.View.Communication;
using SF.Common.Settings;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using Core.Utils;
using ResourceSelector.Contracts;

namespace ResourceSelector.Controllers
{
    /// <summary>
    /// All work happens in the event handlers, and start and stop do nothing.
    /// </summary>
    public class ResourceSelectorRootController : ControllerWithResultBase
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IUserSettingsProvider _userSettingsProvider;
        private readonly ControllerFactory _controllerFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IObservableViewContext _observableViewContext;

        /// <summary>
        /// Holds both subscriptions as one disposable so OnDispose releases them together.
        /// </summary>
        private IDisposable _subscriptionTokens;

        public ResourceSelectorRootController(IEventBusSubscriber eventBusSubscriber,
            IUserSettingsProvider userSettingsProvider,
            ControllerFactory controllerFactory,
            IOverlayFactory overlayFactory,
            IObservableViewContext observableViewContext)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _userSettingsProvider = userSettingsProvider;
            _controllerFactory = controllerFactory;
            _overlayFactory = overlayFactory;
            _observableViewContext = observableViewContext;
        }

        protected override void OnInitialize()
        {
            // ShowSlotResourceSelector carries a SlotResourceSelectorArg, while
            // ShowExternalResourceSelector carries no data.
            _subscriptionTokens = new CompositeDisposable(
                _eventBusSubscriber.SubscribeRequest<SlotResourceSelectorArg, UnitSerializable>(
                    topic: "ResourceSelector",
                    eventName: "ShowSlotResourceSelector",
                    handler: OnShowSlotResourceSelectorNotification),
                _eventBusSubscriber.SubscribeRequest<UnitSerializable, UnitSerializable>(
                    topic: "ResourceSelector",
                    eventName: "ShowExternalResourceSelector",
                    handler: OnShowExternalResourceSelectorNotification)
            );
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Relies on OnInitialize having run, because the field is set only there.
            _subscriptionTokens.Dispose();
        }

        /// <summary>
        /// The external selector needs no setup, so an empty initializer is passed.
        /// </summary>
        private Task<UnitSerializable> OnShowExternalResourceSelectorNotification(UnitSerializable arg,
            CancellationTokenSource cancellationTokenSource)
        {
            return OnResourceSelectorNotification<ExternalResourceSelectorController>(
                _ => { }, cancellationTokenSource.Token);
        }

        private Task<UnitSerializable> OnShowSlotResourceSelectorNotification(SlotResourceSelectorArg arg,
            CancellationTokenSource cancellationTokenSource)
        {
            // Passes the slot id from the request to the slot selector before it starts.
            return OnResourceSelectorNotification<SlotResourceSelectorController>(
                controller => { controller.SetSlotId(arg.SlotId); }, cancellationTokenSource.Token);
        }

        /// <summary>
        /// Shared path for both requests. T must derive from ControllerWithResultBase and is
        /// created through the factory, with initializeAction applied to it before it runs.
        /// </summary>
        private async Task<UnitSerializable> OnResourceSelectorNotification<T>(Action<T> initializeAction,
            CancellationToken cancellationToken) where T : ControllerWithResultBase
        {
            if (!this.IsAlive())
            {
                return UnitSerializable.Nothing;
            }

            var isResourceSelectorEnabled = _userSettingsProvider.GetProperty<bool>("IsResourceSelectorEnabled");
            // A missing setting counts as disabled, the same as false.
            if (!isResourceSelectorEnabled.HasValue || !isResourceSelectorEnabled.Value)
            {
                return UnitSerializable.Nothing;
            }

            // Links the request's cancellation with this controller's disposal, so either one
            // stops the selector. The linked source is disposed once the selector closes.
            using (var mergedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(DisposeToken, cancellationToken))
            {
                // Awaiting the controller keeps the request pending until the selector closes, and
                // a locked view context is replaced by a new child context, as in the popup
                // controller.
                await _controllerFactory.CreateAndAddController<T, Monosyne.Unit>(this, _overlayFactory, initializeAction,
                    viewContext: _observableViewContext.ViewContext.IsLocked
                        ? _observableViewContext.ViewContext.CreateChild()
                        : _observableViewContext.ViewContext, cancellationToken: mergedTokenSource.Token);
            }

            return UnitSerializable.Nothing;
        }
    }
}
