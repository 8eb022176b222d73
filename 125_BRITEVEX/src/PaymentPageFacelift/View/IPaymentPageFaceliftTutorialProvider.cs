/*
 * Raises entering-finished and info-click events and can hide the info button.
 */
using System;

namespace BRITEVEX.PaymentPageFacelift.View
{
    public interface IPaymentPageFaceliftTutorialProvider
    {
        event Action EnteringAnimationFinished;
        event Action InfoClicked;

        void HideInfoButton();
    }
}
