/*
 * Plain data holders for the double mini game's results and for its purchase and play
 * availability, plus a sharing payload that turns a win into Facebook and social-share parameters.
 * The result classes only carry public fields. A default constructor and a static Empty instance
 * give callers a ready default value. DoubleMiniGameAfterPurchaseSharing takes its multiplier,
 * amount, evidence token and user name in the constructor. It gets its gift coupon later through a
 * setter and builds its URL parameters anew each time a sharing object is requested.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using BRITEVEX.Sharing.API.Model;
using BRITEVEX.Sharing.API.Model.Facebook;
using BRITEVEX.Sharing.API.Model.Social;
using BRITEVEX.GameSharing.API.Model;

namespace BRITEVEX.DoubleMgap.Model
{
    public class DoubleGetMultipliersResult
    {
        /// <summary>
        /// Stays null until assigned, unlike DoubleGetStateResult, whose arrays start empty.
        /// </summary>
        public double[] multipliers;

        public DoubleGetMultipliersResult()
        {
        }

        /// <summary>
        /// This is one shared instance with public writable fields, so a change made through Empty
        /// is seen by every holder of it.
        /// </summary>
        public static DoubleGetMultipliersResult Empty = new DoubleGetMultipliersResult();
    }

    public class DoubleGetStateResult
    {
        /// <summary>
        /// Starts as an empty array so callers can read Length without a null check.
        /// </summary>
        public double[] multipliers = new double[0];

        public double[] previousWinMultipliers = new double[0];

        public int maxAvailableSpins;

        public double origTransactionAmount;

        public DoubleGetStateResult()
        {
        }

        public static DoubleGetStateResult Empty = new DoubleGetStateResult();
    }

    public class DoubleMiniGameAfterPurchaseSharing : ISharingWithGiftCoupon
    {
        /// <summary>
        /// Not readonly and not set by the constructor, so it is null until GiftCoupon is assigned.
        /// </summary>
        private string _giftCoupon;
        private readonly string _userName;
        private readonly double _multiplier;
        private readonly double _amount;

        public DoubleMiniGameAfterPurchaseSharing(double multiplier, double amount, string evidenceToken,
            string userName)
        {
            _multiplier = multiplier;
            _amount = amount;
            EvidenceToken = evidenceToken;
            _userName = userName;
        }

        public FacebookSharing AsFacebookSharing()
        {
            // A fresh dictionary is built on each call, so the coupon value at the time of the
            // call is the one that gets shared.
            var attrs = BuildUrlParameters();

            return new FacebookSharing(
                "win",
                "lucky_spin_game",
                "games.celebrate",
                "games.victory",
                attrs);
        }

        public SocialSharing AsSocialSharing()
        {
            var attrs = BuildUrlParameters();
            var subject = string.Empty;
            var message = string.Empty;

            // Subject and message are empty, so only the URL parameters carry the content.
            return new SocialSharing(subject, message, attrs);
        }

        public SharingEvent SharingEvent => SharingEvent.EventOffering_GiftCouponShared;

        private Dictionary<string, string> BuildUrlParameters()
        {
            // Amount and multiplier go through ToCommaSeparatedStringWithFractional. coupon_token
            // holds whatever GiftCoupon last set, or null if it was never set.
            return new Dictionary<string, string>
            {
                {"user_name", _userName},
                {"amount", _amount.ToCommaSeparatedStringWithFractional()},
                {"multiplier", _multiplier.ToCommaSeparatedStringWithFractional()},
                {"coupon_token", _giftCoupon},
            };
        }

        public string EvidenceToken { get; }

        /// <summary>
        /// Write-only. Assign it before calling AsFacebookSharing or AsSocialSharing, or
        /// coupon_token will be missing from the parameters.
        /// </summary>
        public string GiftCoupon
        {
            set => _giftCoupon = value;
        }
    }

    public class DoublePlayAvailableModel
    {
        public bool miniGameEnabled;
        public double miniGameId;

        public DoublePlayAvailableModel()
        {
        }

        public static readonly DoublePlayAvailableModel Empty = new DoublePlayAvailableModel();
    }

    public class DoublePurchaseAvailableModel
    {
        public double sourceTransactionTicket;
        public long sourcePageAttributeId;
        public bool purchaseEnabled;

        public DoublePurchaseAvailableModel()
        {
        }

        public static readonly DoublePurchaseAvailableModel Empty = new DoublePurchaseAvailableModel();
    }

    public class DoubleSpinResult
    {
        public double[] previousWinMultipliers;
        /// <summary>
        /// The nullable values stay null when the result does not carry them.
        /// </summary>
        public double? finalWinMultiplier;
        public double? winAmount;
        public int mgapConfigurationGroupId;
        public double? winMultiplier;
        public int? srPoints;
        public double? originSrPoints;
        public double? trCredits;
        public double? originTrCredits;
        public int[][] reelsConfigurationList;
        public double? origTransactionAmount;
        public double? origTransactionCost;
        public string sharedCouponEvidenceToken;

        public DoubleSpinResult()
        {
        }

        public static DoubleSpinResult Empty = new DoubleSpinResult();
    }
}
