/*
 * Holds the scene object ids the choose-feature bonus addresses and the mapping from those ids to
 * objects in the main and start-popup scenes. It also holds the per-type tables that decide which
 * scenes load and which action builder runs.
 */
namespace BRITEVEX.ChooseFeatureBonus.BonusGameContainer
{
	using System.Collections.Generic;
	using AnimationBuilder.Implementation.ResourceProviders;

	public class ChooseFeatureBonusConstants
	{
		/// <summary>
		/// The action builder uses the same literal strings, such as "start_popup" and "btn_close",
		/// so a rename here must be repeated there.
		/// </summary>
		public const string StartPopup = "start_popup";
		public const string StartButtonId = "btn_close";
		public const string TxtGamePattern = "txt_game_{0}";
		public const string SoundBgId = "bg_sound";
		public const string MakeChoiceSoundId = "vo_make_a_choice";
		public const string GameId = "game";
		public const string BackgroundId = "background";
		public const string FreeSpinState = "free_spin";
		public const string RespinState = "respin";

		/// <summary>
		/// The start popup and its close button resolve against the start-popup path, and every
		/// other id resolves against the main resource path.
		/// </summary>
		public static Dictionary<string, ObjectPath> PickBonusIdMapping(string resourcePath, string startPopupPath)
		{
			return new Dictionary<string, ObjectPath>
			{
				{ StartPopup, new ObjectPath(startPopupPath, StartPopup) },
				{ StartButtonId, new ObjectPath(startPopupPath, StartButtonId) },
				{ SoundBgId, new ObjectPath(resourcePath, SoundBgId) },
				{ MakeChoiceSoundId, new ObjectPath(resourcePath, MakeChoiceSoundId) },
				{ GameId, new ObjectPath(resourcePath, GameId) },
				{ BackgroundId, new ObjectPath(resourcePath, BackgroundId) },
				{ "item_[0..1]", new ObjectPath(resourcePath, "item_[0..1]") },
				{ "txt_freeSpins_[0..1]", new ObjectPath(resourcePath, "txt_freeSpins_[0..1]") },
				{ "txt_game_[0..1]", new ObjectPath(resourcePath, "txt_game_[0..1]") },
				{ "txt_wild_[0..1]", new ObjectPath(resourcePath, "txt_wild_[0..1]") }
			};
		}

		/// <summary>
		/// Maps a free-spin mode to the wild-count text shown on the chosen item; only modes 0 to 2
		/// are present.
		/// </summary>
		public static Dictionary<int, string> WildsCountByFSMode = new Dictionary<int, string>
		{
			{ 0, "50" },
			{ 1, "100" },
			{ 2, "200" }
		};

		/// <summary>
		/// Both per-type tables must contain every type registered in the module, because the
		/// configuration reads them with the indexer. In every listed row the two flags are
		/// opposite.
		/// </summary>
		public static Dictionary<string, bool> AvailabilityStartPoupByGameId = new Dictionary<string, bool>
		{
			{ "VeniceJackpotRush", true },
			{ "VeniceJackpotRushSlotoQuest", true },
			{ "VeniceJackpotRushRoyalJackpots", true },
			{ "CashSquadMoneyCase", false },
			{ "CashSquadMoneyCaseSlotoQuest", false },
			{ "MightySilverbackDeluxe", false },
			{ "MightySilverbackDeluxeSlotoQuest", false }
		};

		public static Dictionary<string, bool> IsBackgroundAnimatedByGameId = new Dictionary<string, bool>
		{
			{ "VeniceJackpotRush", false },
			{ "VeniceJackpotRushSlotoQuest", false },
			{ "VeniceJackpotRushRoyalJackpots", false },
			{ "CashSquadMoneyCase", true },
			{ "CashSquadMoneyCaseSlotoQuest", true },
			{ "MightySilverbackDeluxe", true },
			{ "MightySilverbackDeluxeSlotoQuest", true }
		};
	}
}
