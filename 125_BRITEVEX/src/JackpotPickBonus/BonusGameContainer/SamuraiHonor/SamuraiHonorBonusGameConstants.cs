/*
 * Fixed names for Samurai Honor: asset tag, scene path, jackpot regex, reward ids for the base and
 * SQ variants, and animation and sound object names, plus maps tying them together. Reward ids map
 * to win types, and win types map to anticipation object names. The jackpot panel pairs each
 * jackpot name with a text object. The name after the underscore in a reward id is both what the
 * regex captures and what the panel looks up.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;
using BRITEVEX.Contracts.Slots;

namespace BRITEVEX.JackpotPickBonus.BonusGameContainer.SamuraiHonor
{
	public static class SamuraiHonorBonusGameConstants
	{
		public const string AssetsTag = "samurai_honor_jackpot_bonus_game";

		public const string BonusGameSceneObjectPath = "JackpotPickBonus/SamuraisHonor/game/scene@.object";

		/// <summary>
		/// Captures a quoted name starting with samurai and ending in a digit, then the number
		/// after the colon; e.g. "samuraiSQ1": 250 gives samuraiSQ1 and 250.
		/// </summary>
		public const string JpRegexPattern = "\\\"(samurai.*\\d)\\\"+\\s*:\\s*([0-9.]+)";

		/// <summary>
		/// Each id is a prefix, an underscore and a jackpot name. The data builder splits on the
		/// first underscore to get samurai0 to samurai3 or samuraiSQ0 to samuraiSQ3.
		/// </summary>
		public const string MiniJackpotRewardId = "samuraihonor_samurai0";

		public const string MinorJackpotRewardId = "samuraihonor_samurai1";

		public const string MajorJackpotRewardId = "samuraihonor_samurai2";

		public const string GrandJackpotRewardId = "samuraihonor_samurai3";

		public const string SlotoQuestMiniJackpotRewardId = "samuraihonorSQ_samuraiSQ0";

		public const string SlotoQuestMinorJackpotRewardId = "samuraihonorSQ_samuraiSQ1";

		public const string SlotoQuestMajorJackpotRewardId = "samuraihonorSQ_samuraiSQ2";

		public const string SlotoQuestGrandJackpotRewardId = "samuraihonorSQ_samuraiSQ3";

		public const string MiniJackpotWinAnticipation = "mini_win";

		public const string MinorJackpotWinAnticipation = "minor_win";

		public const string MajorJackpotWinAnticipation = "major_win";

		public const string GrandJackpotWinAnticipation = "grand_win";

		public const string SoundJackpotMatch3 = "sound_matched3";

		public const string TitleShimmer = "info_txtshimmer";

		public const string DisposeJackpotPanelEvent = "DisposeSamuraiHonorJackpotPanel";

		public static readonly string[] BonusGameTypes = new string[3] { "SamuraiHonor", "SamuraiHonorSlotoClub", "SamuraiHonorSlotoQuest" };

		/// <summary>
		/// Base and SQ jackpots share text objects by tier, e.g. samurai1 and samuraiSQ1 both use
		/// txt_jackpot_1; the dispose event id equals DisposeJackpotPanelEvent.
		/// </summary>
		public static readonly IAdditionalPersonalJackpotPanelInfo JackpotPanelInfo = new SamuraiHonorBonusJackpotPanelInfo("FeatureTopMostHolder", new Dictionary<string, string>
		{
			{ "samurai0", "txt_jackpot_0" },
			{ "samurai1", "txt_jackpot_1" },
			{ "samurai2", "txt_jackpot_2" },
			{ "samurai3", "txt_jackpot_3" },
			{ "samuraiSQ0", "txt_jackpot_0" },
			{ "samuraiSQ1", "txt_jackpot_1" },
			{ "samuraiSQ2", "txt_jackpot_2" },
			{ "samuraiSQ3", "txt_jackpot_3" }
		}, "DisposeSamuraiHonorJackpotPanel");

		/// <summary>
		/// Values are the anticipation constants above, which BonusResourceIdMapping also registers
		/// as scene objects.
		/// </summary>
		public static readonly Dictionary<string, string> WinTypeToWinAnticipationMap = new Dictionary<string, string>
		{
			{ "MINI_JACKPOT", "mini_win" },
			{ "MINOR_JACKPOT", "minor_win" },
			{ "MAJOR_JACKPOT", "major_win" },
			{ "GRAND_JACKPOT", "grand_win" }
		};

		/// <summary>
		/// Handed to the data builder. Both variants map onto the same four win types, so a win
		/// type alone does not tell base from SQ.
		/// </summary>
		public static readonly Dictionary<string, string> RewardIdToWinTypeMap = new Dictionary<string, string>
		{
			{ "samuraihonor_samurai3", "GRAND_JACKPOT" },
			{ "samuraihonor_samurai2", "MAJOR_JACKPOT" },
			{ "samuraihonor_samurai1", "MINOR_JACKPOT" },
			{ "samuraihonor_samurai0", "MINI_JACKPOT" },
			{ "samuraihonorSQ_samuraiSQ3", "GRAND_JACKPOT" },
			{ "samuraihonorSQ_samuraiSQ2", "MAJOR_JACKPOT" },
			{ "samuraihonorSQ_samuraiSQ1", "MINOR_JACKPOT" },
			{ "samuraihonorSQ_samuraiSQ0", "MINI_JACKPOT" }
		};

		public static Dictionary<string, ObjectPath> BonusResourceIdMapping(string sceneObjectPath)
		{
			// Returns a new dictionary on each call, with each entry pointing into the given scene
			// object path under its own name; item_[0..15] is a single entry with a bracketed
			// range in its name.
			return new Dictionary<string, ObjectPath>
			{
				{
					"game",
					new ObjectPath(sceneObjectPath, "game")
				},
				{
					"item_[0..15]",
					new ObjectPath(sceneObjectPath, "item_[0..15]")
				},
				{
					"mini_win",
					new ObjectPath(sceneObjectPath, "mini_win")
				},
				{
					"minor_win",
					new ObjectPath(sceneObjectPath, "minor_win")
				},
				{
					"major_win",
					new ObjectPath(sceneObjectPath, "major_win")
				},
				{
					"grand_win",
					new ObjectPath(sceneObjectPath, "grand_win")
				},
				{
					"sound_matched3",
					new ObjectPath(sceneObjectPath, "sound_matched3")
				},
				{
					"info_txtshimmer",
					new ObjectPath(sceneObjectPath, "info_txtshimmer")
				},
				{
					"selelect_mask_sound",
					new ObjectPath(sceneObjectPath, "selelect_mask_sound")
				},
				{
					"reveal_sound_mini",
					new ObjectPath(sceneObjectPath, "reveal_sound_mini")
				},
				{
					"reveal_sound_minor",
					new ObjectPath(sceneObjectPath, "reveal_sound_minor")
				},
				{
					"reveal_sound_major",
					new ObjectPath(sceneObjectPath, "reveal_sound_major")
				},
				{
					"reveal_sound_grand",
					new ObjectPath(sceneObjectPath, "reveal_sound_grand")
				}
			};
		}
	}
}
