/*
 * Collects the string ids, state-name patterns, set ids, delays and scene paths that the bonus
 * game uses, and maps element ids to the scene resource that holds each one. Most values are plain
 * constants. BonusResourceIdMapping pairs each lookup key with an ObjectPath built from one of the
 * four paths in BonusResourcePaths and an element name inside that scene. The set ids also serve
 * as indexes into per-set arrays whose length is SetAmount.
 */
using System.Collections.Generic;
using BRITEVEX.AnimationBuilder.Implementation.ResourceProviders;

namespace BRITEVEX.LasVegasBonus.BonusGameContainer
{
	public class LasVegasBonusConstants
	{
		public const string AssetTag = "las_vegas_bonus";
		public const string BonusMainElement = "main";
		public const string Title = "txt_touch_anywhere";
		public const string SoundBgId = "sound_bg";
		public const string TitleAverageBet = "average_bet";
		public const string TitleBet = "bet";
		public const string TextAverageBet = "txt_bet";
		/// <summary>
		/// Of this group only TextJackpotAnimId, TextJackpotId and LogoJackpotId are keys of
		/// BonusResourceIdMapping; the two values that follow TextJackpotAnimId are not mapped
		/// there.
		/// </summary>
		public const string TextJackpotAnimId = "txt_multiplier_anim";
		public const string TextJackpotMatchAnimation = "anim";
		public const string TextJackpotWinAnimation = "win";
		public const string TextJackpotId = "txt_multiplier_0";
		public const string LogoJackpotId = "logo_jackpot";

		public const string StartPopup = "start_popup";
		public const string StartPopupContentNode = "bonus_games";
		public const string StartButtonId = "btn_start";
		public const string StartPopupContentState = "lasVegas";

		/// <summary>
		/// Both badge keys resolve to the same element name, GameManiaBadgeId: one inside the start
		/// popup scene and one inside the jackpot popup scene. A separate key is needed because one
		/// dictionary cannot hold the same key twice.
		/// </summary>
		public const string GameManiaBadgeId = "bonus_mfe";
		public const string JackpotGameManiaBadgeId = "bonus_mfe_jackpot";
		public const string GameManiaBadgeState = "bonus_mania";

		public const string JackpotEndPopup = "end_popup_las_vegas_JP";
		public const string EndJackpotHoneyPotPopupState = "win";
		public const string EndJackpotHoneyPotPopupStateHide = "win_hide";

		public const string EndPopup = "end_popup_las_vegas";
		public const string BackToGameButtonId = "btn_backToGame";
		/// <summary>
		/// Same pattern as the badges: BackToGameButtonJpId points at the element named
		/// BackToGameButtonId inside the jackpot popup scene.
		/// </summary>
		public const string BackToGameButtonJpId = "btn_backToGame_JP";

		public const string JackpotTotalWinTxtId = "jackpot_txt_totalWin";
		public const string JackpotWonHoneyPotPopupTxt = "added_multiplier";
		/// <summary>
		/// JackpotAdditionalAmountTxtId is both an element name and a key. The key
		/// JackpotWonHoneyPotPopupTxt reaches this element in the jackpot popup scene, while the
		/// key JackpotAdditionalAmountTxtId reaches the element of the same name in the regular end
		/// popup scene.
		/// </summary>
		public const string JackpotAdditionalAmountTxtId = "added_multiplier_JP";

		public const string EndPopupBetTypeId = "total_prize";
		public const string EndPopupButtonId = "mfe_btn";
		/// <summary>
		/// Like the badges, this key reaches the element named EndPopupButtonId, but inside the
		/// jackpot popup scene instead of the regular end popup.
		/// </summary>
		public const string JackpotEndPopupButtonId = "mfe_btn_jackpot";
		public const string MfeState = "mfe";
		/// <summary>
		/// LasVegasBonusDataBuilder compares each reward's type to this string exactly when it
		/// looks up a set's multiplier. A set without a reward of this type falls back to the
		/// jackpot amount.
		/// </summary>
		public const string CoinsMultiplierReward = "COINS_MULTIPLIER";
		public const string WinAllState = "win_all";

		/// <summary>
		/// These are composite-format patterns whose {0} and {1} placeholders are filled at use.
		/// For example, string.Format(SetTxtPattern, 2, 3) gives "txt_2/set_txt_3", a name covered
		/// by the mapping key "txt_2/set_txt_[1..3]".
		/// </summary>
		public const string SetStatePattern = "set_{0}";
		public const string SetDimStatePattern = "set_dim_{0}";
		public const string SetWinStatePattern = "set_win_{0}";
		public const string DimStatePattern = "dim_{0}";
		public const string DimStaticStatePattern = "dim_{0}_static";
		public const string SetTxtPattern = "txt_{0}/set_txt_{1}";
		public const string TxtPattern = "txt_{0}";

		/// <summary>
		/// SetAmount sizes the per-set arrays in LasVegasBonusDataBuilder, and the four ids below
		/// are the indexes 0 to SetAmount - 1 into those arrays. A new set therefore needs both a
		/// new id and a larger SetAmount. The data builder handles JackpotSetId differently from
		/// the other sets when it computes a click reward.
		/// </summary>
		public const int SetAmount = 4;
		public const int JackpotSetId = 0;
		public const int RedSetId = 1;
		public const int BlueSetId = 2;
		public const int GreenSetId = 3;

		public const int DelayBeforeWinAnimation = 300;
		public const int DelayBeforeWinPopup = 500;

		public const string CaseShuffleId = "case_anim";
		public const string CaseAnim = "anim";
		/// <summary>
		/// CasePreview takes one placeholder, so formatting it with 5 gives "preview_5".
		/// </summary>
		public const string CasePreview = "preview_{0}";
		public const string CaseUp = "up";
		public const string CaseDisabled = "disabled";
		public const string AllCasesOpenSound = "all_suitcases_open_sound";
		public const string AllCasesCloseSound = "all_suitcases_close_sound";
		public const string MatchJackpotsSound = "player_matches_3_jackpots_sound";
		public const string MatchMultipliersSound = "player_matches_3_prizes_sound";
		public const string RevealJackpotSound = "suitcase_reveal_jackpot_sound";
		public const string RevealMultiplierSound = "suitcase_reveal_multiplier_sound";
		public const string HelpPageId = "las_vegas_help_page";
		public const string EndShadowId = "end_shadow";

		public const string HelpPageMfeId = "las_vegas_help_page_mfe";
		public const string HelpPageAssetsTag = "las_vegas_bonus_help_page";

        /// <summary>
        /// Each path names one scene resource. The two help page paths are not in
        /// BonusResourcePaths, and no mapping entry uses them.
        /// </summary>
        public const string BonusResourcePath = "MatchThreePrizes/LasVegasBonus/game/scene@.object";
        public const string StartPopupResourcePath = "PickBonus/LucyCasinoBonusPopups/scene_start@.object";
		public const string JackpotPopupResourcePath = "PickBonus/LucyCasinoBonusPopups/scene_end_las_vegas_JP_@.object";
		public const string BonusEndPopup = "PickBonus/LucyCasinoBonusPopups/scene_end_las_vegas@.object";
        public const string HelpPagePath = "MatchThreePrizes/LasVegasBonus/helpPage/game/scene_infoBtn@.object";
        public const string HelpPageMfePath = "MatchThreePrizes/LasVegasBonus/helpPage/game/scene_infoBtn_mfe@.object";

        public static int BonusGameId = 3;

	    /// <summary>
	    /// Lists the four scenes the mapping below draws from, in the order: game, start popup,
	    /// jackpot end popup, end popup.
	    /// </summary>
	    public static string[] BonusResourcePaths = { BonusResourcePath, StartPopupResourcePath, JackpotPopupResourcePath, BonusEndPopup };

        /// <summary>
        /// Keys are the ids that callers look up; each value gives the scene and the element name
        /// inside it. The collection initializer calls Add, so a repeated key throws when the class
        /// is first initialised. That is why elements that exist in several scenes, such as
        /// txt_totalWin under JackpotTotalWinTxtId, get distinct keys. Dictionary lookup is exact,
        /// so "item_5" does not find the bracketed key "item_[0..17]"; only that literal text
        /// matches it.
        /// </summary>
        public static readonly Dictionary<string, ObjectPath> BonusResourceIdMapping =
		new Dictionary<string, ObjectPath>
		{
		    { SoundBgId, new ObjectPath(BonusResourcePath, SoundBgId) },
            { StartPopup, new ObjectPath(StartPopupResourcePath, StartPopup) },
            { StartPopupContentNode, new ObjectPath(StartPopupResourcePath, StartPopupContentNode) },
            { JackpotEndPopup, new ObjectPath(JackpotPopupResourcePath, JackpotEndPopup) },
			{ EndPopup, new ObjectPath(BonusEndPopup, EndPopup) },
			{ EndPopupBetTypeId, new ObjectPath(BonusEndPopup, EndPopupBetTypeId) },
			{ StartButtonId, new ObjectPath(StartPopupResourcePath, StartButtonId) },
			{ GameManiaBadgeId, new ObjectPath(StartPopupResourcePath, GameManiaBadgeId) },
            { JackpotGameManiaBadgeId, new ObjectPath(JackpotPopupResourcePath, GameManiaBadgeId) },
			{ BackToGameButtonId, new ObjectPath(BonusEndPopup, BackToGameButtonId) },
            { EndPopupButtonId, new ObjectPath(BonusEndPopup, EndPopupButtonId) },
		    { JackpotEndPopupButtonId, new ObjectPath(JackpotPopupResourcePath, EndPopupButtonId) },
		    { BackToGameButtonJpId, new ObjectPath(JackpotPopupResourcePath, BackToGameButtonId) },
			{ JackpotTotalWinTxtId, new ObjectPath(JackpotPopupResourcePath, "txt_totalWin") },
			{ "txt_totalWin", new ObjectPath(BonusEndPopup, "txt_totalWin") },
            { "formula_txt", new ObjectPath(BonusEndPopup,"formula_txt") },
            { JackpotWonHoneyPotPopupTxt, new ObjectPath(JackpotPopupResourcePath, JackpotAdditionalAmountTxtId) },
            { JackpotAdditionalAmountTxtId, new ObjectPath(BonusEndPopup, JackpotAdditionalAmountTxtId) },

            { AllCasesOpenSound, new ObjectPath(BonusResourcePath, AllCasesOpenSound) },
			{ AllCasesCloseSound, new ObjectPath(BonusResourcePath, AllCasesCloseSound) },
			{ MatchJackpotsSound, new ObjectPath(BonusResourcePath, MatchJackpotsSound) },
			{ MatchMultipliersSound, new ObjectPath(BonusResourcePath, MatchMultipliersSound) },
			{ RevealJackpotSound, new ObjectPath(BonusResourcePath, RevealJackpotSound) },
			{ RevealMultiplierSound, new ObjectPath(BonusResourcePath, RevealMultiplierSound) },
			{ BonusMainElement, new ObjectPath(BonusResourcePath, BonusMainElement) },
			{ Title, new ObjectPath(BonusResourcePath, Title) },
			{ TitleAverageBet, new ObjectPath(BonusResourcePath, TitleAverageBet) },
			{ TextAverageBet, new ObjectPath(BonusResourcePath, TextAverageBet) },
			{ TextJackpotId, new ObjectPath(BonusResourcePath, TextJackpotId) },
			{ LogoJackpotId, new ObjectPath(BonusResourcePath, LogoJackpotId) },
			{ "txt_[1..3]", new ObjectPath(BonusResourcePath, "txt_[1..3]") },
			{ "txt_1/set_txt_[1..3]", new ObjectPath(BonusResourcePath, "txt_1/set_txt_[1..3]") },
			{ "txt_2/set_txt_[1..3]", new ObjectPath(BonusResourcePath, "txt_2/set_txt_[1..3]") },
			{ "txt_3/set_txt_[1..3]", new ObjectPath(BonusResourcePath, "txt_3/set_txt_[1..3]") },
			{ "item_[0..17]", new ObjectPath(BonusResourcePath, "item_[0..17]") },
			{ CaseShuffleId, new ObjectPath(BonusResourcePath, CaseShuffleId) },
			{ TextJackpotAnimId, new ObjectPath(BonusResourcePath, TextJackpotAnimId) },
            { EndShadowId, new ObjectPath(BonusResourcePath, EndShadowId) },

            { "btn_moreInfo", new ObjectPath(BonusResourcePath, "btn_moreInfo") },
		};
	}
}
