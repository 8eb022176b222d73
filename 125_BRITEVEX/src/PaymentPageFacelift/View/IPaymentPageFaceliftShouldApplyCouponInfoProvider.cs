/*
 * Answers whether to show the coupon animation and raises an event when it starts.
 */
using System;

namespace BRITEVEX.PaymentPageFacelift.View
{
    public interface IPaymentPageFaceliftShouldApplyCouponInfoProvider
    {
        event Action CouponAppliedAnimationStarted;

        bool ShouldShowCouponAnimation();
    }
}
