/*
 * Builds the payment page controllers and their child controllers through the shared controller
 * factory. The two Task-returning methods attach a new controller under a given parent with
 * CreateAndAddController. They pass both factories and a configuration callback, and the task
 * carries the child's result: Unit for the tutorial video and BuyResultBase for the payment page.
 * The other three methods build a controller synchronously with CreateEx and Build and hand it
 * straight back to the caller.
 */
using System.Threading.Tasks;
using Core;
using Monosyne;
using PaymentPageTemplate.API.Model;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.PaymentPageFacelift.Controller;
using BRITEVEX.PaymentPageFacelift.View;
using BRITEVEX.PaymentPageFacelift.View.Scroll;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using BRITEVEX.Shared.FeatureInfoVideo.Controller;
using BRITEVEX.StampCards.Api;

namespace BRITEVEX.PaymentPageFacelift.Provider
{
	public class PaymentPageFaceliftControllerProvider : IPaymentPageFaceliftControllerProvider
	{
		private readonly IControllerFactory _controllerFactory;
		private readonly IOverlayFactory _overlayFactory;
		private readonly IStampCardsStarter _stampCardsStarter;

		public PaymentPageFaceliftControllerProvider(IControllerFactory controllerFactory, IOverlayFactory overlayFactory, IStampCardsStarter stampCardsStarter)
		{
			_controllerFactory = controllerFactory;
			_overlayFactory = overlayFactory;
			_stampCardsStarter = stampCardsStarter;
		}

		#region IPaymentPageFaceliftControllerProvider

		/// <summary>
		/// The caller's callback configures the video controller; the video yields no value, so its
		/// result type is Unit.
		/// </summary>
		public Task<OperationResult<Unit>> CreateTutorialVideo(IControllerBase controller, System.Action<FeatureInfoVideoController> createBuilderAction)
		{
			return controller.CreateAndAddController<FeatureInfoVideoController, Unit>(
				_controllerFactory,
				_overlayFactory,
				createBuilderAction
			);
		}

		public Task<OperationResult<BuyResultBase>> CreatePaymentPageFacelift(IControllerBase controller,
			TransactionSourceType source,
			string inAppId,
			PaymentPageFaceliftEnteringScrollTarget scrollTarget,
			PaymentPageFaceliftKind ppKind)
		{
			// The lambda captures the source, in-app id and scroll target and sets them on the
			// controller through its With methods; this method does not invoke it,
			// CreateAndAddController receives it through CreatePaymentPage.
			System.Action<PaymentPageFaceliftController> builder = (c) =>
			{
				c.WithTransactionSourceType(source);
				c.WithInAppId(inAppId);
				c.WithEnteringType(scrollTarget);
			};
			return CreatePaymentPage(controller, builder);
		}

		/// <summary>
		/// CreateEx takes the view as a typed argument, and WithContext attaches the view context
		/// before Build produces the controller.
		/// </summary>
		public PaymentPageFaceliftStoreBonusController CreateStoreBonus(IPaymentPageStoreBonus storeBonusView, IViewContext viewContext)
		{
			return _controllerFactory
				.CreateEx<PaymentPageFaceliftStoreBonusController, IPaymentPageStoreBonus>(storeBonusView)
				.WithContext(viewContext)
				.Build();
		}

		public PaymentPageFaceliftTrsController CreateTrs(IPaymentPageFaceliftTrsView trsView)
		{
			// The trs controller receives its view through a Parameters object and, unlike the
			// store bonus and tutorial controllers, gets no view context.
			PaymentPageFaceliftTrsController.Parameters parameters = new PaymentPageFaceliftTrsController.Parameters
			{
				PaymentPageFaceliftTrsView = trsView
			};
			return _controllerFactory
				.CreateEx<PaymentPageFaceliftTrsController>(parameters)
				.Build();
		}

		public PaymentPageFaceliftTutorialController CreateTutorial(IPaymentPageFaceliftTutorialProvider tutorialView, IViewContext viewContext)
		{
			// The tutorial view goes in as PagePopup, and the view context is attached before
			// Build.
			PaymentPageFaceliftTutorialController.Parameters parameters = new PaymentPageFaceliftTutorialController.Parameters
			{
				PagePopup = tutorialView
			};
			return _controllerFactory
				.CreateEx<PaymentPageFaceliftTutorialController>(parameters)
				.WithContext(viewContext)
				.Build();
		}

		#endregion

		/// <summary>
		/// T is inferred from the callback's type; the only call here passes an
		/// Action&lt;PaymentPageFaceliftController&gt;, so T is PaymentPageFaceliftController,
		/// though the constraint also admits subclasses.
		/// </summary>
		private Task<OperationResult<BuyResultBase>> CreatePaymentPage<T>(IControllerBase controller, System.Action<T> prepareAction) where T : PaymentPageFaceliftController
		{
			return controller.CreateAndAddController<T, BuyResultBase>(
				_controllerFactory,
				_overlayFactory,
				prepareAction
			);
		}
	}
}
