/*
 * A payment page skin reports whether it can show, its kind and an int priority. It creates its
 * popup asynchronously and builds card and separator scroll items.
 */
using Monosyne;
using Monosyne.Scene.V3;
using PaymentPageFacelift.Model.Enum;
using PaymentPageTemplate.API.Model;
using PaymentPageTemplate.Presenter;
using BRITEVEX.PaymentPageFacelift.Controller;
using BRITEVEX.PaymentPageFacelift.Presenter.Contracts;
using BRITEVEX.PaymentPageFacelift.View.Scroll;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PaymentPageFacelift.View
{
    public interface IPaymentPageSkin
    {
        bool CanShow();
        PaymentPageFaceliftKind Type { get; }

        int Priority { get; }

        /// <summary>
        /// The only async member; the token lets the caller cancel popup creation.
        /// </summary>
        Task<PaymentPageFaceliftPopup> CreatePopup(CancellationToken token);

        PaymentPageFaceliftScrollItem CreateCardItem();

        PaymentPageFaceliftSeparatorItem CreateSeparatorItem();
    }
}
