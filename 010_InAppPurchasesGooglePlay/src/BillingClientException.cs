/*
 * Exception that BillingClientConnection uses to fault its connection task when billing setup
 * fails; it offers the three standard constructors.
 */
using System;

namespace InAppPurchases.GooglePlay
{
    public class BillingClientException: Exception
    {
        public BillingClientException()
        {
        }

        public BillingClientException(string message)
            : base(message)
        {
        }

        public BillingClientException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
