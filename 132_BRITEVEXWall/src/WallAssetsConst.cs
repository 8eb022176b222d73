/*
 * Defines the string keys the wall uses to look up assets and texts, and groups them into arrays
 * so related keys can be handled as one set. Most keys are compile-time constants whose value is
 * the key itself. The four trade error keys are the exception: they are built when the class is
 * first initialized, by joining the Error prefix with the integer value of a
 * WallRequestResponseResult member. The group arrays reference the constants by name, so renaming
 * a constant's value changes every set that contains it.
 */
using System;

namespace BRITEVEX.Wall
{
    public class WallAssetsConst
    {
        public const string StickerUrl             = "StickerUrl";
        public const string Stickers               = "Stickers";
		/// <summary>
		/// Prefix for error keys; a result code whose integer value is 3 would produce the key
		/// "Error_3".
		/// </summary>
		public const string Error                  = "Error_";
        /// <summary>
        /// The value is "MainText", not "Title"; any lookup through this constant, including
        /// ClansMascotProgressionAssets, uses that value.
        /// </summary>
        public const string Title                  = "MainText";
        public const string BonusLogo              = "BonusLogo";
        public const string BonusTrigger           = "BonusTrigger";
        public const string BonusActiveDescription = "BonusActiveDescription";
        public const string BonusExpiredDescription = "BonusExpiredDescription";
        public const string BonusCollectFailedDescription = "BonusCollectFailedDescription";
        public const string BonusCollectedDescription = "BonusCollectedDescription";
        public const string BonusBackground        = "BonusBackground";

        public const string JoinRequestDescription  = "JoinRequestDescription";
        public const string JoinRequestFailedDescription = "JoinRequestFailedDescription";

        #region Trade Request Constants

        /// <summary>
        /// These are static readonly rather than const because String.Format is evaluated at run
        /// time, so they cannot appear in switch case labels or attribute arguments.
        /// </summary>
        public static readonly string TradeRequestErrorExpired           = String.Format("{0}{1}", Error, (int)WallRequestResponseResult.Expired);
        public static readonly string TradeRequestErrorAlreadyHelped     = String.Format("{0}{1}", Error, (int)WallRequestResponseResult.AlreadyHelped);
        public static readonly string TradeRequestErrorNotFound          = String.Format("{0}{1}", Error, (int)WallRequestResponseResult.NotFound);
        public static readonly string TradeRequestErrorUserNotInWall     = String.Format("{0}{1}", Error, (int)WallRequestResponseResult.UserNotInWall);
        
        public const string TradeContainerButtonUp        = "TradeContainerButtonUp";
        public const string TradeContainerButtonPushed    = "TradeContainerButtonPushed";
        public const string TradeContainerFeatureImage    = "TradeContainerFeatureImage";
        public const string TradeContainerFeatureTitle    = "TradeContainerFeatureTitle";

        public const string TradeAssetsSender              = "TradeAssetsSender";
        public const string TradeAssetsReceiver            = "TradeAssetsReceiver";
        public const string TradeAssetsOthers              = "TradeAssetsOthers";

        public const string TradeRequestCommonTitle       = "TradeRequestCommonTitle";
        public const string TradeRequestOwnTitle          = "TradeRequestOwnTitle";
        public const string TradeRequestHelpedTitle       = "TradeRequestHelpedTitle";

        public const string TradeRequestCommonDescription                 = "TradeRequestCommonDescription";
        public const string TradeRequestOwnActiveDescription              = "TradeRequestOwnActiveDescription";
        public const string TradeRequestOwnExpiredDescription             = "TradeRequestOwnExpiredDescription";
        public const string TradeRequestExpiredDescription                = "TradeRequestExpiredDescription";

        public const string TradeRequestDontHaveItemDescription           = "TradeRequestDontHaveItemDescription";
        public const string TradeRequestDontHaveDuplicatesDescription     = "TradeRequestDontHaveDuplicatesDescription";
        public const string TradeRequestOneDuplicateDescription           = "TradeRequestOneDuplicateDescription";
        public const string TradeRequestErrorGeneralDescription           = "TradeRequestErrorGeneralDescription";
        /// <summary>
        /// Static fields are initialized in text order, so the four error keys above are already
        /// set when this array is built; moving them below it would put nulls in the array. The
        /// readonly modifier fixes only the array reference, so its elements can still be
        /// reassigned.
        /// </summary>
        public static readonly string[] TradeRequestTexts =
        {
            TradeRequestCommonTitle,
            TradeRequestOwnTitle,
            TradeRequestHelpedTitle,
            TradeRequestCommonDescription,
            TradeRequestOwnActiveDescription,
            TradeRequestOwnExpiredDescription,
            TradeRequestExpiredDescription,
            TradeRequestDontHaveItemDescription,
            TradeRequestDontHaveDuplicatesDescription,
            TradeRequestOneDuplicateDescription, 
            TradeRequestErrorGeneralDescription,
            TradeRequestErrorExpired,
            TradeRequestErrorAlreadyHelped,
            TradeRequestErrorNotFound,
            TradeRequestErrorUserNotInWall
        };

        #endregion

        /// <summary>
        /// Covers the trigger, the four bonus state descriptions and the background; BonusLogo is
        /// not part of this set.
        /// </summary>
        public static readonly string[] WallBonusAssets = new[]
		                                          {
			                                          BonusTrigger, BonusActiveDescription, BonusExpiredDescription,
			                                          BonusCollectFailedDescription, BonusCollectedDescription,
			                                          BonusBackground
		                                          };

        public const string ChallengeMessageHeadLine = "ChallengeMessageHeadLine";
        public const string ChallengeMessageSubtitle = "ChallengeMessageSubtitle";
        public const string ChallengeMessageButtonName = "ChallengeMessageButtonName";
        public const string ChallengeMessageNotificationTitleTemplate = "ChallengeMessageNotificationTitleTemplate";
        public const string ChallengeMessageNotificationSubtitle = "ChallengeMessageNotificationSubtitle";

		/// <summary>
		/// Stands alone and is not part of WallChallengeAssets.
		/// </summary>
		public const string ClanChallengesDynamicSkusAssetId = "ClanChallengesDynamicSkus";

        /// <summary>
        /// Lists all five challenge message keys in declaration order.
        /// </summary>
        public static readonly string[] WallChallengeAssets = {
			ChallengeMessageHeadLine,
		    ChallengeMessageSubtitle,
		    ChallengeMessageButtonName,
            ChallengeMessageNotificationTitleTemplate,
            ChallengeMessageNotificationSubtitle
        };

        public const string TournamentMessageHeadLine = "TournamentMessageHeadLine";
        public const string TournamentMessageSubtitle = "TournamentMessageSubtitle";
        public const string TournamentMessageButtonName = "TournamentMessageButtonName";

		public static readonly string[] WallTournamentAssets = {
			TournamentMessageHeadLine,
			TournamentMessageSubtitle,
			TournamentMessageButtonName
        };

		public const string ClansMascotItemText = "ClansMascotItemText";
		public const string ClansMascotSubTitleText = "ClansMascotSubTitleText";
		
		/// <summary>
		/// Pairs the shared Title key with the mascot subtitle; ClansMascotItemText is not
		/// included.
		/// </summary>
		public static readonly string[] ClansMascotProgressionAssets = {
			Title,
			ClansMascotSubTitleText
		};

		/// <summary>
		/// Neither upgrade text key belongs to any group array in this class.
		/// </summary>
		public const string MascotItemUpgradeInitiatorText = "MascotItemUpgradeInitiatorText";
		public const string MascotItemUpgradeOthersText = "MascotItemUpgradeOthersText";
	}
}
