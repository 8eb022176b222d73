/*
 * Waits for the top panel to publish its view context and hosts one
 * FeaturePromoPopupCollectController for it. The first update creates and adds the collect
 * controller, and each later update hands the new context to the existing one through
 * SetViewContext. Both branches run inside the delegate passed to MarshalAsync on the thread
 * environment.
 */
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using Monosyne.Ext;
using Monosyne.Threading;
using EventBus;
using System;

namespace BRITEVEX.FeaturePromoPopup.Controller
{
	public class FeaturePromoPopupRootController : ControllerBase
	{
		private readonly IEventBusSubscriber _eventBusSubscriber;
		private readonly IControllerFactory _controllerFactory;
		private readonly IThreadEnvironment _threadEnvironment;

		private FeaturePromoPopupCollectController _featurePromoPopupCollectController;
		private IDisposable _eventBusSubscription;
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(FeaturePromoPopupRootController));

		public FeaturePromoPopupRootController(IEventBusSubscriber eventBusSubscriber, IControllerFactory controllerFactory, IThreadEnvironment threadEnvironment)
		{
			_eventBusSubscriber = eventBusSubscriber;
			_controllerFactory = controllerFactory;
			_threadEnvironment = threadEnvironment;
		}

		public override bool HasFastInitialization => true;

		protected override void OnInitialize()
		{
		}

		protected override void OnStart()
		{
			_eventBusSubscription = _eventBusSubscriber.Subscribe<IViewContext>("BRITEVEX.Arena:TopPanel", "TopPanelViewContextUpdated", OnTopViewContextUpdated);
		}

		private void OnTopViewContextUpdated(IViewContext viewContext)
		{
			HandleBonusController(viewContext);
		}

		private void HandleBonusController(IViewContext viewContext)
		{
			// The null check and the creation share one delegate, so which branch runs is decided
			// when the delegate runs, not when the event arrives.
			_threadEnvironment.MarshalAsync(() =>
			{
				if (_featurePromoPopupCollectController == null)
					CreateBonusController(viewContext);
				else
					_featurePromoPopupCollectController.SetViewContext(viewContext);
			});
		}

		private void CreateBonusController(IViewContext viewContext)
		{
			Log.Info("Creating FeaturePromoPopupCollectController");
			// After stop no controller is created, and the field stays null.
			if (StopToken.IsCancellationRequested)
			{
				return;
			}
			// The child gets the update's view context but the canvas of this controller's own
			// ViewContext view.
			_featurePromoPopupCollectController = _controllerFactory
				.CreateEx<FeaturePromoPopupCollectController>()
				.WithContext(viewContext)
				.WithCanvas(ViewContext.View)
				.Build();
			AddController(_featurePromoPopupCollectController);
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			_eventBusSubscription.DisposeIfNotNull();
		}
	}
}
