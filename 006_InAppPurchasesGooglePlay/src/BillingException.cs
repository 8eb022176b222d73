/*
 * Billing errors share one base class, so catching BillingException also catches
 * SkuDetailException; the constructors only pass the message and optional inner exception to the
 * base.
 */
using System;

namespace InAppPurchases.GooglePlay
{
    public class BillingException : Exception
    {
        public BillingException(string message) : base(message) { }

        public BillingException(string message, Exception inner) : base(message, inner) { }
    }

    public class SkuDetailException : BillingException
    {
        public SkuDetailException(string message) : base(message) { }

        public SkuDetailException(string message, Exception inner) : base(message, inner) { }
    }
}
