/*
 * Holds the string keys and counts the bonus mini-game uses to find three scene files (intro,
 * round and win), the elements inside them and the animation states of those elements. Names
 * ending in Path are scene file locations, names ending in Id are element keys and names ending in
 * State are state keys. Each Pattern is a format string that, with its paired Count, yields a
 * numbered family of element or state names. A key renamed in a scene file needs a single matching
 * edit here.
 */
namespace BRITEVEX.Machines.Slots.Games.Game321.MiniGame
{
	#region Using Directives

	#endregion

	public class Constants
	{
		#region Constants

		/// <summary>
		/// The intro scene path and its start id are passed together to StartPopupBase, so the
		/// element named by IntroScene_StartId has to exist in this file.
		/// </summary>
		public const string IntroScene_Path = "bonus/intro/scene.object";

		public const string IntroScene_StartId = "start";

		/// <summary>
		/// Every RoundScene_ constant below refers to content of this one scene file, not of the
		/// intro or win scenes.
		/// </summary>
		public const string RoundScene_Path = "bonus/round/scene.object";

		public const string RoundScene_BgSoundId = "bg_sound";

		public const string RoundScene_GiftsAllId = "gifts_all";

		public const string RoundScene_FlySoundId = "fly_sound";

		public const string RoundScene_LucyLaughId = "lucy_laugh";

		public const string RoundScene_LucyWinkId = "lucy_wink";

		public const string RoundScene_FinalSnowId = "final_snow";

		public const string RoundScene_WinLightId = "win_light";

		public const string RoundScene_PicksLightId = "picks_light";

		public const string RoundScene_MaryChristmasTxtId = "mary_christmas_txt";

		public const string RoundScene_PrizesAwardedTxtId = "prizes_awarded_txt";

		public const string RoundScene_ChooseGiftTxtId = "choose_gift_txt";

		public const string RoundScene_CentrPlaceholderId = "centr_placeholder";

		public const string RoundScene_FyParticleId = "fy_particle";

		public const string RoundScene_FlyPicksId = "fly_picks";

		public const string RoundScene_TxtTotalWinId = "txt_total_win";

		public const string RoundScene_TxtPicksId = "txt_picks";

		public const string RoundScene_FlyCharacterId = "fly_character";

		public const string RoundScene_LucyId = "lucy";

		/// <summary>
		/// Several elements share literal state names such as default and show, but each keeps its
		/// own constant so one element's state can be renamed without touching the others.
		/// </summary>
		public const string RoundScene_FinalSnow_DefaultState = "default";

		public const string RoundScene_FinalSnow_OnState = "on";

		public const string RoundScene_WinLight_DefaultState = "default";

		public const string RoundScene_WinLight_ShowState = "show";

		public const string RoundScene_PicksLight_DefaultState = "default";

		public const string RoundScene_PicksLight_ShowState = "show";

		public const string RoundScene_MaryChristmasTxt_DefaultState = "default";

		public const string RoundScene_MaryChristmasTxt_ShowState = "show";

		public const string RoundScene_PrizesAwardedTxt_DefaultState = "default";

		public const string RoundScene_PrizesAwardedTxt_ShowState = "show";

		public const string RoundScene_ChooseGiftTxt_OffState = "off";

		/// <summary>
		/// The three ChooseGiftTxt patterns take a number through string.Format, so
		/// string.Format(RoundScene_ChooseGiftTxt_DelayStatePattern, 2) gives delay2; any number
		/// used must match a state defined in the scene.
		/// </summary>
		public const string RoundScene_ChooseGiftTxt_DelayStatePattern = "delay{0}";

		public const string RoundScene_ChooseGiftTxt_PickStatePattern = "pick{0}";

		public const string RoundScene_ChooseGiftTxt_DefaultStatePattern = "default{0}";

		public const string RoundScene_FyParticle_DefaultState = "default";

		public const string RoundScene_FyParticle_ShowState = "show";

		public const string RoundScene_FlyPicks_DefaultState = "default";

		public const string RoundScene_FlyPicks_CentrState = "centr";

		public const string RoundScene_FlyPicks_ScoreState = "score";

		public const string RoundScene_FlyPicks_AppearState = "appear";

		public const string RoundScene_FlyCharacter_FlyPersonsId = "fly_persons";

		public const string RoundScene_FlyCharacter_DefaultState = "default";

		public const string RoundScene_FlyCharacter_StaticState = "static";

		public const string RoundScene_FlyCharacter_ShowState = "show";

		/// <summary>
		/// The same box_item_{0} text is used under fly_persons, dimmed_characters and items_box,
		/// so one index gives the same state name in all three.
		/// </summary>
		public const string RoundScene_FlyCharacter_FlyPersons_BoxItemStatePattern = "box_item_{0}";

		public const string RoundScene_Lucy_LucyStatePattern = "lucy_{0}";

		public const string RoundScene_Lucy_StaticState = "static";

		/// <summary>
		/// Each Pattern is paired with the Count after it: render{0} with a count of 3 gives three
		/// numbered names, starting at whatever index the caller counts from.
		/// </summary>
		public const string RoundScene_Renders_Pattern = "render{0}";

		public const int RoundScene_Renders_Count = 3;

		public const string RoundScene_Renders_RenderVideoId = "renderVideo";

		public const string RoundScene_Renders_RenderVideo_DefaultState = "default";

		public const string RoundScene_Renders_RenderVideo_ShowState = "show";

		public const string RoundScene_SnowFights_Pattern = "snow_fight_{0}";

		public const int RoundScene_SnowFights_Count = 2;

		public const string RoundScene_SnowFights_DefaultState = "default";

		public const string RoundScene_SnowFights_ShowState = "show";

		public const string RoundScene_Rts_Pattern = "rt_{0}";

		/// <summary>
		/// rt_{0} and item_{0} both have a count of 18, so an index in range for one family is also
		/// in range for the other.
		/// </summary>
		public const int RoundScene_Rts_Count = 18;

		public const string RoundScene_Rts_DefaultState = "default";

		public const string RoundScene_Rts_ShowCharacterState = "show_character";

		public const string RoundScene_Rts_ShowValueState = "show_value";

		public const string RoundScene_Items_Pattern = "item_{0}";

		public const int RoundScene_Items_Count = 18;

		public const string RoundScene_Items_DimmedCharactersId = "dimmed_characters";

		public const string RoundScene_Items_ValueTxtId = "value_txt";

		public const string RoundScene_Items_ItemsBoxId = "items_box";

		public const string RoundScene_Items_DefaultState = "default";

		public const string RoundScene_Items_WinValueState = "win_value";

		public const string RoundScene_Items_RestoreCharacterState = "restore_character";

		public const string RoundScene_Items_UpState = "up";

		public const string RoundScene_Items_DimmedCharacterState = "dimmed_character";

		public const string RoundScene_Items_DimmedValueState = "dimmed_value";

		public const string RoundScene_Items_RestoreValueState = "restore_value";

		public const string RoundScene_Items_WinCharacterState = "win_character";

		public const string RoundScene_Items_DimmedCharacters_BoxItemStatePattern = "box_item_{0}";

		public const string RoundScene_Items_ItemsBox_BoxItemStatePattern = "box_item_{0}";

		public const string RoundScene_Persons_Pattern = "person_{0}";

		public const int RoundScene_Persons_Count = 4;

		public const string RoundScene_Persons_DefaultState = "default";

		public const string RoundScene_Persons_MoveState = "move";

		public const string RoundScene_Persons_StaticState = "static";

		public const string RoundScene_Persons_AppearState = "appear";

		/// <summary>
		/// The win scene is built as a FinishPopupBase, and its back, share and total win ids are
		/// handed over together with this path.
		/// </summary>
		public const string WinScene_Path = "bonus/win/scene.object";

		public const string WinScene_BackToGameId = "back_to_game";

		public const string WinScene_ShareId = "share";

		public const string WinScene_TotalWinTextId = "total_win_text";

		public const string WinScene_PagesId = "pages";

		/// <summary>
		/// With string.Format and an empty argument this yields formula_text, the single formula
		/// text name the finish popup is given.
		/// </summary>
		public const string WinScene_FormulaTexts_Pattern = "formula_text{0}";

		public const int WinScene_FormulaTexts_Count = 2;

		/// <summary>
		/// These are the two result pages, and the big-win flag from the boxes round picks one of
		/// them.
		/// </summary>
		public const string WinScene_Pages_WinState = "win";

		public const string WinScene_Pages_LoseState = "lose";
		#endregion
	}
}
