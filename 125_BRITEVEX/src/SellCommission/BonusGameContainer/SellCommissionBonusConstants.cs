/*
 * Holds the identifiers, paths and numbers shared by the sell-commission bonus classes.
 */
using System.Collections.Generic;

using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.SellCommission.BonusGameContainer
{
	public class SellCommissionBonusConstants
	{
		public const int BonusGameId = 0;

		public const int LinesAmount = 20;

		/// <summary>
		/// Scales server amounts in the data builder: a reward amount of 7 gives Math.Floor(3.5) =
		/// 3 free spins, and a total win of 100 gives 50 coins.
		/// </summary>
		public const double IncreaseValuePart = 0.5;
		public const string AssetTag = "sell_commission";

		public const string BonusGameHolderId = "FeatureTopMostHolder";

		public static string[] BonusResourcePaths = {
			MiniGameResourcePath
		};

		/// <summary>
		/// Every object id maps to itself inside the single scene at MiniGameResourcePath; the
		/// consts declared below are compile-time values, so their later position does not matter.
		/// </summary>
		public static Dictionary<string, ObjectPath> BonusResourceIdMapping = new Dictionary<string, ObjectPath>()
		{
			{ RootId, new ObjectPath(MiniGameResourcePath, RootId) },
			{ StartBtn, new ObjectPath(MiniGameResourcePath, StartBtn) },
			{ FreeSpinsText, new ObjectPath(MiniGameResourcePath, FreeSpinsText) },
			{ TotalWinText, new ObjectPath(MiniGameResourcePath, TotalWinText) },
			{ AverageBetText, new ObjectPath(MiniGameResourcePath, AverageBetText) }
		};

		public const string FreeSpinsText = "txt_freeSpins";
		public const string TotalWinText = "txt_totalWin";
		public const string AverageBetText = "txt_averageBet";
		public const string StartBtn = "btn_start";
		public const string RootId = "root";
		public const string MiniGameResourcePath = "FreeSpinsGameModule/FreeSpinsGame_3/scene@.object";
	}
}
