/*
 * Factory for payment page controllers. Two async methods wrap their outcome in OperationResult:
 * one for a tutorial video and one for the payment page, with a BuyResultBase result. Three
 * synchronous methods build store bonus, Trs and tutorial controllers from their views.
 */
using Core;
using SF.Common.Controllers.Infra;
using Monosyne;
using BRITEVEX.Shared.FeatureInfoVideo.Controller;
using System;
using System.Threading.Tasks;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.Payments.API.Model.Result;
using PaymentPageTemplate.API.Model;
using BRITEVEX.PaymentPageFacelift.Controller;
using BRITEVEX.PaymentPageFacelift.View;
using BRITEVEX.PaymentPageFacelift.View.Scroll;

namespace BRITEVEX.PaymentPageFacelift.Provider
{
    public interface IPaymentPageFaceliftControllerProvider
    {
        /// <summary>
        /// The caller supplies an Action that receives the FeatureInfoVideoController.
        /// </summary>
        Task<OperationResult<Unit>> CreateTutorialVideo(
            IControllerBase controller,
            Action<FeatureInfoVideoController> createBuilderAction);

        /// <summary>
        /// Takes the transaction source, in-app id, entering scroll target and page kind together
        /// with the parent controller.
        /// </summary>
        Task<OperationResult<BuyResultBase>> CreatePaymentPageFacelift(
            IControllerBase controller,
            TransactionSourceType source,
            string inAppId,
            PaymentPageFaceliftEnteringScrollTarget scrollTarget,
            PaymentPageFaceliftKind ppKind);

        PaymentPageFaceliftStoreBonusController CreateStoreBonus(
            IPaymentPageStoreBonus storeBonusView,
            SF.Common.UI.IViewContext viewContext);

        PaymentPageFaceliftTrsController CreateTrs(IPaymentPageFaceliftTrsView trsView);

        PaymentPageFaceliftTutorialController CreateTutorial(IPaymentPageFaceliftTutorialProvider tutorialView, SF.Common.UI.IViewContext viewContext);
    }
}
