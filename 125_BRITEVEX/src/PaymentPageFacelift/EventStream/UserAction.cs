/*
 * Internal string codes for user actions, from "0" for Canceled to "3". They are stored as
 * strings, not ints.
 */
using EventStreaming;
using Monosyne;
using PaymentPageFacelift.Extensions;
using Monosyne;
using BRITEVEX.PaymentPageFacelift.Enum;

namespace BRITEVEX.PaymentPageFacelift.EventStream
{
    internal static class UserAction
    {
        internal const string Canceled = "0";
        internal const string Completed = "1";
        internal const string CollectStoreBonus = "2";
        internal const string OpenAditionalBenefits = "3";
    }
}
