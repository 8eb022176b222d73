/*
 * Coordinates quick-buy offer triggers, time tracking and the in-slot controller. The constructor
 * subscribes to the "quick-buy.personal" messaging topic, and valid trigger ids from it go into
 * the triggers storage. OnStart subscribes to payment popup, payment page and store events and to
 * view-context changes. Each open event starts a time-tracking component for one trigger type, and
 * its matching close event stops it; _activeTimers holds at most one component per type. The
 * MachineReady and MachineClosed states start and stop MachineEntrance tracking and add or remove
 * the QuickBuyInSlotController child, and OnStop releases the subscriptions and timers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.Logging;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Messaging;
using BRITEVEX.PersonalOffers.API.Commands;
using BRITEVEX.PersonalOffers.API.Model;
using BRITEVEX.QuickBuyOffer.Service;
using BRITEVEX.QuickBuyOffer.Settings;
using BRITEVEX.Scene.HelperExtensions;
using BRITEVEX.Scene.V3.BaseScene;
using BRITEVEX.SlotoStore.Core.Model.PaymentPage;
using BRITEVEX.Sound;
using BRITEVEX.Windows;
using XLog;
using Messaging;
using BRITEVEX.Payments.API.Model;
using SourceType = BRITEVEX.Payments.API.Model.TransactionSourceType;
using Monosyne.Ext;

namespace BRITEVEX.QuickBuyOffer.Controller
{
	public class QuickBuyOfferRootController : ControllerBase
	{
		#region fields

		private readonly IEventBusSubscriber _eventBusSubscriber;
		private readonly IQuickBuyOfferTriggersStorage _triggersStorage;
		private readonly QuickBuyOfferTriggerSettings _triggerSettings;
		private readonly IControllerFactory _controllerFactory;
		private readonly IObservableViewContext _observableViewContext;
		/// <summary>
		/// Event-bus subscription handles added in OnStart; the messaging subscription joins this
		/// list once its awaited subscribe completes.
		/// </summary>
		private readonly List<IDisposable> _subscribtions = new List<IDisposable>();

		/// <summary>
		/// Maps each tracked trigger type to its running time-tracking component.
		/// </summary>
		private readonly ConcurrentDictionary<TriggerType, IQuickBuyOfferTimeTrackingComponent> _activeTimers = new ConcurrentDictionary<TriggerType, IQuickBuyOfferTimeTrackingComponent>();

		private  QuickBuyInSlotController _quickBuyInSlotController;
		private QuickBuyOfferViewBaseController _quickBuyOfferWidgetController;
		
		private static readonly Logger Log = LogManager.Default.GetLogger("QuickBuyOfferRootController");

		#endregion

		#region properties

		public override bool HasFastInitialization => true;

		#endregion

		#region constructors

		public QuickBuyOfferRootController(IEventBusSubscriber eventBusSubscriber,
			IQuickBuyOfferTriggersStorage triggersStorage,
			QuickBuyOfferTriggerSettings triggerSettings,
			IRenvatraMessagingService messagingService,
			IControllerFactory controllerFactory,
			IObservableViewContext observableViewContext)
		{
			_eventBusSubscriber = eventBusSubscriber;
			_triggersStorage = triggersStorage;
			_triggerSettings = triggerSettings;
			_controllerFactory = controllerFactory;
			_observableViewContext = observableViewContext;
			// Messaging is subscribed here rather than in OnStart, so triggers can reach the
			// storage before the controller starts.
			SubscribeMessaging(messagingService);
		}

		#endregion

		#region ControllerBase overrides

		protected override void OnInitialize()
		{
		}
		
		protected override void OnStart()
		{
			_subscribtions.Add(_eventBusSubscriber.Subscribe<PaymentPageType>("Payments.Popup", "PaymentPopupOpened", OnPaymentPopupOpened));
			_subscribtions.Add(_eventBusSubscriber.Subscribe<PaymentPageType>("Payments.Popup", "PaymentPopupClosed", OnPaymentPopupClosed));
			_subscribtions.Add(_eventBusSubscriber.Subscribe<PaymentPageTemplateModel>("PaymentPageTopic", "PaymentPageOpened", OnPaymentPageOpened));
			_subscribtions.Add(_eventBusSubscriber.Subscribe<SlotoStorePaymentPagesModel>("SlotoStoreEventBus.Topic", "SlotoStoreEventBus.OpenedEvent", OnSlotoStoreOpened));
			_subscribtions.Add(_eventBusSubscriber.SubscribeSimple("PaymentPageTopic", "PaymentPageClosed", OnPaymentPageClosed));
			_subscribtions.Add(_eventBusSubscriber.SubscribeSimple("SlotoStoreEventBus.Topic", "SlotoStoreEventBus.ClosedEvent", OnSlotoStoreClosed));
			_observableViewContext.ViewContextChanged += OnViewContextChanged;
		}

		protected override void OnStop()
		{
			// The view-context handler is detached first, so a context change during teardown
			// cannot start MachineEntrance tracking again.
			_observableViewContext.ViewContextChanged -= OnViewContextChanged;
			_subscribtions.DisposeAll();
			// Stops and disposes the timers it holds, like StopTimeTracking, then clears the map.
			foreach (var activeTimer in _activeTimers.Values)
			{
				activeTimer.StopCheck();
				activeTimer.Dispose();
			}
			_activeTimers.Clear();
		}

		protected override void OnDispose()
		{
		}

		#endregion

		#region methods

		private void OnViewContextChanged()
		{
			// Application states other than MachineClosed and MachineReady are ignored.
			if (_observableViewContext.ViewContextApplicationState == ApplicationState.MachineClosed)
				MachineClosed();
			else if (_observableViewContext.ViewContextApplicationState == ApplicationState.MachineReady)
				MachineOpened();
		}

		private async void SubscribeMessaging(IRenvatraMessagingService messagingService)
		{
			var subscriber = await messagingService.Messenger.Subscribe<int>("quick-buy.personal", TriggerReceivedHandler);
			_subscribtions.Add(subscriber);
		}

		private Task TriggerReceivedHandler(Message<int> message)
		{
			var triggerId = message.Payload;
			// Enum.IsDefined accepts only payloads equal to a declared TriggerType value; any
			// other id is logged and dropped, and the handler completes in both cases.
			if (Enum.IsDefined(typeof(TriggerType), triggerId))
			{
				_triggersStorage.AddTrigger((TriggerType)triggerId);
			}
			else
			{
				Log.Warn(LogCategory.Api, $"QuickBuy triggerID = {triggerId} is not supported");
			}

			return TaskUtils.CompletedTask;
		}
		
		private void MachineOpened()
		{
			// A second MachineReady without a close in between does not start a second timer,
			// because the type is already tracked, and it logs a warning instead of creating a
			// second controller.
			StartTimeTracking(TriggerType.MachineEntrance);
			if (_quickBuyInSlotController == null)
			{
				Log.Info("Adding QuickBuyInSlotController");
				_quickBuyInSlotController = _controllerFactory.CreateEx<QuickBuyInSlotController>().WithContext(_observableViewContext.ViewContext).Build();
				AddController(_quickBuyInSlotController);
			}
			else
			{
				Log.Warn("Trying to add QuickBuyInSlotController while it has been already created");
			}
		}

		private void MachineClosed()
		{
			// Each step checks its own state first, so MachineClosed with nothing running changes
			// nothing.
			StopTimeTracking(TriggerType.MachineEntrance);

			if (_quickBuyInSlotController != null)
			{
				RemoveController(_quickBuyInSlotController);
				_quickBuyInSlotController = null;
			}

			if (_quickBuyOfferWidgetController != null)
			{
				RemoveController(_quickBuyOfferWidgetController);
				_quickBuyOfferWidgetController = null;
			}
		}

		private void OnPaymentPopupOpened(PaymentPageType paymentPageType)
		{
			// Only the SlotoStore popup type drives PaymentPageOpenEnd tracking; other popup types
			// are ignored.
			if (paymentPageType == PaymentPageType.SlotoStore)
				StartTimeTracking(TriggerType.PaymentPageOpenEnd);
		}

		private void OnPaymentPopupClosed(PaymentPageType paymentPageType)
		{
			if (paymentPageType == PaymentPageType.SlotoStore)
				StopTimeTracking(TriggerType.PaymentPageOpenEnd);
		}

		private void OnPaymentPageOpened(PaymentPageTemplateModel model) => OnPaymentPageOpenedInternal();

		private void OnSlotoStoreOpened(SlotoStorePaymentPagesModel model) => OnPaymentPageOpenedInternal();

		/// <summary>
		/// Payment page and store openings share PaymentPagesOpenedEnd, so opening both keeps a
		/// single timer, and closing either one stops it.
		/// </summary>
		private void OnPaymentPageOpenedInternal()
		{
			StartTimeTracking(TriggerType.PaymentPagesOpenedEnd);
		}

		private void OnPaymentPageClosed() => OnPaymentPageClosedInternal();

		private void OnSlotoStoreClosed() => OnPaymentPageClosedInternal();

		private void OnPaymentPageClosedInternal()
		{
			StopTimeTracking(TriggerType.PaymentPagesOpenedEnd);
		}

		
		/// <summary>
		/// Starting a type that is already tracked is ignored, so the first component keeps
		/// running; a new component is started before it is stored.
		/// </summary>
		private void StartTimeTracking(TriggerType triggerType)
		{
			if (!_activeTimers.ContainsKey(triggerType))
			{
				var timer = new QuickBuyOfferTimeTrackingComponent(_triggersStorage, _triggerSettings);
				timer.StartCheck(triggerType);
				_activeTimers.TryAdd(triggerType, timer);
			}
		}

		/// <summary>
		/// Stopping a type that is not tracked does nothing; a tracked component is stopped and
		/// disposed before it leaves the map.
		/// </summary>
		private void StopTimeTracking(TriggerType triggerType)
		{
			if (_activeTimers.TryGetValue(triggerType, out var activeTimer))
			{
				activeTimer.StopCheck();
				activeTimer.Dispose();
				_activeTimers.TryRemove(triggerType, out activeTimer);
			}
		}

		#endregion
	}
}
