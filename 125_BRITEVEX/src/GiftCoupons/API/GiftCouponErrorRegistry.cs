/*
 * Maps numeric server error codes to named conditions through pure equality checks, plus one array
 * of codes the coupon API passes to the conveyor as ignorable. Some codes satisfy several
 * predicates. For example, 1002 is both a coupon expiry and a user-to-user expiry, and -9 counts
 * as bonus, lucky spin and star dice already collected. Callers testing several predicates must
 * therefore choose their own order.
 */
namespace BRITEVEX.GiftCoupons.API
{
    public static class GiftCouponErrorRegistry
    {
        /// <summary>
        /// CollectGift and CollectAllCoupons pass this array to MakeRequestSafe.
        /// </summary>
        public static readonly long[] IgnorableErrorCodes = 
        {
            -705,
        };

        public static bool IsForceUpdateError(long errorCode) => errorCode == -702L;

        public static bool IsMaintenanceError(long errorCode) => errorCode == -21L;

        public static bool IsBlockedRequest(long errorCode) => errorCode == -23L;

        public static bool IsRetriableError(long errorCode) => errorCode is -1102L or -11L;

        public static bool IsLoginRestrictedError(long errorCode) => errorCode == -74;

        /// <summary>
        /// This set is a superset of the lucky spin check below; -8 matches here but not there.
        /// </summary>
        public static bool IsBonusAlreadyCollectedError(long errorCode) => errorCode is -2L or -3L or -8L or -9L;

        public static bool IsLuckySpinAlreadyCollectedError(long errorCode) => errorCode is -2L or -3L or -9L;

        public static bool IsCouponAlreadyCollectedError(long errorCode) => errorCode == 1009
                                                                            || errorCode == 1007
                                                                            || errorCode == 1005
                                                                            || errorCode == 889;

        public static bool IsUserToUserCouponCollectLimitExceeded(long errorCode) => errorCode == 1012;

        public static bool IsCouponCollectLimitExceeded(long errorCode) => errorCode == 2005;

        public static bool IsCouponSendLimitExceeded(long errorCode) => errorCode == 1008;

        /// <summary>
        /// This predicate covers 1002 and 1003, while IsCouponExpired covers only 1002.
        /// </summary>
        public static bool IsUserToUserCouponExpired(long errorCode) => errorCode is 1002 or 1003;

        public static bool IsCouponExpired(long errorCode) => errorCode == 1002;

        public static bool IsCouponServerUnderMaintenance(long errorCode) => errorCode is 500 or 2004;
        
        public static bool IsGiftCouldNotBeCollectedError(long errorCode) => errorCode is 1001 or 2000 or 2006 or 2007;

        public static bool IsStarDiceBonusAlreadyCollected(long errorCode) => errorCode == -9L || errorCode == -8L;

        public static bool IsBonusServiceUnderMaintenance(long errorCode) => errorCode == -999;
    }
}
