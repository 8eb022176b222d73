/*
 * Gives the restore-balance popup a Yes/No result and a shared currency formatter, and requires
 * subclasses to supply the benefits box node and a SetData method that fills the view.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using PaymentPageTemplate.API;
using PaymentPageTemplate.API.Model;
using SF.Common.UI;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.RestoreYourBalance.Model;

namespace BRITEVEX.RestoreYourBalance.View
{
    public abstract class RestoreYourBalancePopupBase : PopupV3<YesNoPopupResult>
    {
        public readonly ICurrencyFormatter _currencyFormatter;

        protected RestoreYourBalancePopupBase(ContainerNode node, IHierarchicContentManager contentManager, ICurrencyFormatter currencyFormatter) : base(node, contentManager)
        {
            _currencyFormatter = currencyFormatter;
        }

        public abstract ContainerNode BenefitsBoxContainer { get; }
        public abstract void SetData(RestoreYourBalanceModel data, PaymentPageTemplateOptionModel paymentOption);

        protected override void OnBackButton()
        {
            // The back button declines restore, giving the same No result as a close button.
            DoClose(YesNoPopupResult.No);
        }
    }
}
