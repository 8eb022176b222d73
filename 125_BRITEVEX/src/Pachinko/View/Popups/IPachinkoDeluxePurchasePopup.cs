/*
 * Deluxe purchase popup. Callers set the price from a payment option and the buy button mode, and
 * BuyClicked reports a TransactionSourceType.
 */
using PaymentPageFacelift.Model;
using SF.Common.UI;
using BRITEVEX.Payments.API.Model;
using PaymentPageTemplate.API.Model;
using System;

namespace BRITEVEX.Pachinko.View.Popups
{
    public interface IPachinkoDeluxePurchasePopup
    {
        event Action<TransactionSourceType> BuyClicked;

        void SetPrice(PaymentPageTemplateOptionModel paymentOption);

        void SetBuyButton(bool canBePurchaseWithSlotoBucks);
    }
}
