/*
 * Keeps at most one ExtraBenefitsBoxController per payment page type, keyed in a dictionary.
 * OnStart subscribes to the two payment popup events. An open builds a child controller, records
 * it and adds it, and a close takes it out of both the dictionary and the children. OnStop
 * disposes the subscriptions first, then removes each remaining child and clears the dictionary.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ExtraBenefitsBox.Controller;
using BRITEVEX.Payments.API.Model;
using EventBus;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.ExtraBenefitsBox.Registration
{
    /// <summary>
    /// Runs an extra benefits box controller for each payment page that is open: a page tells it opens
    /// ("Payments.Popup"/"PaymentPopupOpened", with its type) before it asks for its box, and closes
    /// ("PaymentPopupClosed"), which stops that page's controller.
    /// </summary>
    public class ExtraBenefitsBoxRootController : ControllerBase
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly IControllerFactory _controllerFactory;
        /// <summary>
        /// Holds one child per page type. An open for a type already held is ignored, so a repeated
        /// PaymentPopupOpened makes no second box.
        /// </summary>
        private readonly Dictionary<PaymentPageType, ExtraBenefitsBoxController> _controllers = new Dictionary<PaymentPageType, ExtraBenefitsBoxController>();
        /// <summary>
        /// Holds both subscriptions made in OnStart, which OnStop disposes and clears.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public ExtraBenefitsBoxRootController(IEventBusSubscriber eventBusSubscriber, IControllerFactory controllerFactory)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _subscriptions.Add(_eventBusSubscriber.Subscribe<PaymentPageType>("Payments.Popup", "PaymentPopupOpened", OnPaymentPopupOpened));
            _subscriptions.Add(_eventBusSubscriber.Subscribe<PaymentPageType>("Payments.Popup", "PaymentPopupClosed", OnPaymentPopupClosed));
        }

        protected override void OnStop()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            foreach (var controller in _controllers.Values)
                RemoveController(controller);
            _controllers.Clear();
        }

        protected override void OnDispose()
        {
        }

        private void OnPaymentPopupOpened(PaymentPageType pageType)
        {
            if (_controllers.ContainsKey(pageType))
                return;
            // Builds the controller in this controller's view context, with its page type set
            // before Build.
            var controller = _controllerFactory.CreateEx<ExtraBenefitsBoxController>()
                .WithContext(ViewContext)
                .Set(c => c.WithPageType(pageType))
                .Build();
            _controllers.Add(pageType, controller);
            AddController(controller);
        }

        private void OnPaymentPopupClosed(PaymentPageType pageType)
        {
            // A close with no matching open is ignored.
            if (!_controllers.TryGetValue(pageType, out var controller))
                return;
            // The entry is removed from the dictionary before the child is stopped, so a later
            // open of the same page type builds a new controller.
            _controllers.Remove(pageType);
            RemoveController(controller);
        }
    }
}
