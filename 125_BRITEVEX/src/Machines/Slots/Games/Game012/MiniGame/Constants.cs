namespace BRITEVEX.Machines.Slots.Games.Game012.MiniGame
{
	// ReSharper disable once InconsistentNaming
	/// <summary>The constants.</summary>
	public class Constants
	{
		#region Const

		/// <summary>The intro scene_ path.</summary>
		public const string IntroScene_Path = "bonus/intro/scene.object";

		/// <summary>The intro scene_ sound id.</summary>
		public const string IntroScene_SoundId = "sound";

		/// <summary>The intro scene_ sound_ default state.</summary>
		public const string IntroScene_Sound_DefaultState = "default";

		/// <summary>The intro scene_ sound_ stop state.</summary>
		public const string IntroScene_Sound_StopState = "stop";

		/// <summary>The intro scene_ items_ pattern.</summary>
		public const string IntroScene_Items_Pattern = "item_{0}";

		/// <summary>The intro scene_ items_ count.</summary>
		public const int IntroScene_Items_Count = 3;

		/// <summary>The round 0 scene_ path.</summary>
		public const string Round0Scene_Path = "bonus/round0/scene.object";

		/// <summary>The round 0 scene_ sound bg id.</summary>
		public const string Round0Scene_SoundBgId = "sound_bg";

		/// <summary>The round 0 scene_ sound item id.</summary>
		public const string Round0Scene_SoundItemId = "sound_item";

		/// <summary>The round 0 scene_ transition id.</summary>
		public const string Round0Scene_TransitionId = "transition";

		/// <summary>The round 0 scene_ total win id.</summary>
		public const string Round0Scene_TotalWinId = "total_win";

		/// <summary>The round 0 scene_ sound bg_ default state.</summary>
		public const string Round0Scene_SoundBg_DefaultState = "default";

		/// <summary>The round 0 scene_ sound bg_ stop state.</summary>
		public const string Round0Scene_SoundBg_StopState = "stop";

		/// <summary>The round 0 scene_ sound item_ default state.</summary>
		public const string Round0Scene_SoundItem_DefaultState = "default";

		/// <summary>The round 0 scene_ sound item_ win state.</summary>
		public const string Round0Scene_SoundItem_WinState = "win";

		/// <summary>The round 0 scene_ sound item_ big win state.</summary>
		public const string Round0Scene_SoundItem_BigWinState = "big_win";

		/// <summary>The round 0 scene_ sound item_ lose state.</summary>
		public const string Round0Scene_SoundItem_LoseState = "lose";

		/// <summary>The round 0 scene_ transition_ off state.</summary>
		public const string Round0Scene_Transition_OffState = "off";

		/// <summary>The round 0 scene_ transition_ out state.</summary>
		public const string Round0Scene_Transition_OutState = "out";

		/// <summary>The round 0 scene_ transition_ black state.</summary>
		public const string Round0Scene_Transition_BlackState = "black";

		/// <summary>The round 0 scene_ transition_ in state.</summary>
		public const string Round0Scene_Transition_InState = "in";

		/// <summary>The round 0 scene_ rows_ pattern.</summary>
		public const string Round0Scene_Rows_Pattern = "row_{0}";

		/// <summary>The round 0 scene_ rows_ count.</summary>
		public const int Round0Scene_Rows_Count = 4;

		/// <summary>The round 0 scene_ rows_ item state pattern.</summary>
		public const string Round0Scene_Rows_ItemStatePattern = "item_{0}";

		/// <summary>The round 0 scene_ items rows_ pattern.</summary>
		public const string Round0Scene_ItemsRows_Pattern = "items_row_{0}";

		/// <summary>The round 0 scene_ items rows_ count.</summary>
		public const int Round0Scene_ItemsRows_Count = 4;

		/// <summary>The round 0 scene_ items rows_ default state.</summary>
		public const string Round0Scene_ItemsRows_DefaultState = "default";

		/// <summary>The round 0 scene_ items rows_ open state.</summary>
		public const string Round0Scene_ItemsRows_OpenState = "open";

		/// <summary>The round 0 scene_ items rows_ show state.</summary>
		public const string Round0Scene_ItemsRows_ShowState = "show";

		/// <summary>The round 0 scene_ items rows_ items_ pattern.</summary>
		public const string Round0Scene_ItemsRows_Items_Pattern = "item_{0}";

		/// <summary>The round 0 scene_ items rows_ items_ count.</summary>
		public const int Round0Scene_ItemsRows_Items_Count = 7;

		/// <summary>The round 0 scene_ items rows_ items_ win state.</summary>
		public const string Round0Scene_ItemsRows_Items_WinState = "win";

		/// <summary>The round 0 scene_ items rows_ items_ up state.</summary>
		public const string Round0Scene_ItemsRows_Items_UpState = "up";

		/// <summary>The round 0 scene_ items rows_ items_ big win state.</summary>
		public const string Round0Scene_ItemsRows_Items_BigWinState = "big_win";

		/// <summary>The round 0 scene_ items rows_ items_ lose state.</summary>
		public const string Round0Scene_ItemsRows_Items_LoseState = "lose";

		/// <summary>The round 0 scene_ items rows_ items_ dim state pattern.</summary>
		public const string Round0Scene_ItemsRows_Items_DimStatePattern = "dim_{0}";

		/// <summary>The round 0 scene_ items rows_ items_ card conts_ pattern.</summary>
		public const string Round0Scene_ItemsRows_Items_CardConts_Pattern = "card_cont{0}";

		/// <summary>The round 0 scene_ items rows_ items_ card conts_ count.</summary>
		public const int Round0Scene_ItemsRows_Items_CardConts_Count = 2;

		/// <summary>The round 0 scene_ items rows_ items_ card conts_ item state pattern.</summary>
		public const string Round0Scene_ItemsRows_Items_CardConts_ItemStatePattern = "item_{0}";

		/// <summary>The round 1 scene_ path.</summary>
		public const string Round1Scene_Path = "bonus/round1/scene.object";

		/// <summary>The round 1 scene_ sound bg id.</summary>
		public const string Round1Scene_SoundBgId = "sound_bg";

		/// <summary>The round 1 scene_ sound item id.</summary>
		public const string Round1Scene_SoundItemId = "sound_item";

		/// <summary>The round 1 scene_ transition id.</summary>
		public const string Round1Scene_TransitionId = "transition";

		/// <summary>The round 1 scene_ total win id.</summary>
		public const string Round1Scene_TotalWinId = "total_win";

		/// <summary>The round 1 scene_ sound bg_ default state.</summary>
		public const string Round1Scene_SoundBg_DefaultState = "default";

		/// <summary>The round 1 scene_ sound bg_ stop state.</summary>
		public const string Round1Scene_SoundBg_StopState = "stop";

		/// <summary>The round 1 scene_ sound item_ default state.</summary>
		public const string Round1Scene_SoundItem_DefaultState = "default";

		/// <summary>The round 1 scene_ sound item_ win state.</summary>
		public const string Round1Scene_SoundItem_WinState = "win";

		/// <summary>The round 1 scene_ sound item_ big win state.</summary>
		public const string Round1Scene_SoundItem_BigWinState = "big_win";

		/// <summary>The round 1 scene_ sound item_ lose state.</summary>
		public const string Round1Scene_SoundItem_LoseState = "lose";

		/// <summary>The round 1 scene_ transition_ off state.</summary>
		public const string Round1Scene_Transition_OffState = "off";

		/// <summary>The round 1 scene_ transition_ out state.</summary>
		public const string Round1Scene_Transition_OutState = "out";

		/// <summary>The round 1 scene_ transition_ black state.</summary>
		public const string Round1Scene_Transition_BlackState = "black";

		/// <summary>The round 1 scene_ transition_ in state.</summary>
		public const string Round1Scene_Transition_InState = "in";

		/// <summary>The round 1 scene_ rows_ pattern.</summary>
		public const string Round1Scene_Rows_Pattern = "row_{0}";

		/// <summary>The round 1 scene_ rows_ count.</summary>
		public const int Round1Scene_Rows_Count = 4;

		/// <summary>The round 1 scene_ rows_ item state pattern.</summary>
		public const string Round1Scene_Rows_ItemStatePattern = "item_{0}";

		/// <summary>The round 1 scene_ items rows_ pattern.</summary>
		public const string Round1Scene_ItemsRows_Pattern = "items_row_{0}";

		/// <summary>The round 1 scene_ items rows_ count.</summary>
		public const int Round1Scene_ItemsRows_Count = 4;

		/// <summary>The round 1 scene_ items rows_ default state.</summary>
		public const string Round1Scene_ItemsRows_DefaultState = "default";

		/// <summary>The round 1 scene_ items rows_ open state.</summary>
		public const string Round1Scene_ItemsRows_OpenState = "open";

		/// <summary>The round 1 scene_ items rows_ show state.</summary>
		public const string Round1Scene_ItemsRows_ShowState = "show";

		/// <summary>The round 1 scene_ items rows_ items_ pattern.</summary>
		public const string Round1Scene_ItemsRows_Items_Pattern = "item_{0}";

		/// <summary>The round 1 scene_ items rows_ items_ count.</summary>
		public const int Round1Scene_ItemsRows_Items_Count = 7;

		/// <summary>The round 1 scene_ items rows_ items_ win state.</summary>
		public const string Round1Scene_ItemsRows_Items_WinState = "win";

		/// <summary>The round 1 scene_ items rows_ items_ up state.</summary>
		public const string Round1Scene_ItemsRows_Items_UpState = "up";

		/// <summary>The round 1 scene_ items rows_ items_ big win state.</summary>
		public const string Round1Scene_ItemsRows_Items_BigWinState = "big_win";

		/// <summary>The round 1 scene_ items rows_ items_ lose state.</summary>
		public const string Round1Scene_ItemsRows_Items_LoseState = "lose";

		/// <summary>The round 1 scene_ items rows_ items_ dim state pattern.</summary>
		public const string Round1Scene_ItemsRows_Items_DimStatePattern = "dim_{0}";

		/// <summary>The round 1 scene_ items rows_ items_ card conts_ pattern.</summary>
		public const string Round1Scene_ItemsRows_Items_CardConts_Pattern = "card_cont{0}";

		/// <summary>The round 1 scene_ items rows_ items_ card conts_ count.</summary>
		public const int Round1Scene_ItemsRows_Items_CardConts_Count = 2;

		/// <summary>The round 1 scene_ items rows_ items_ card conts_ item state pattern.</summary>
		public const string Round1Scene_ItemsRows_Items_CardConts_ItemStatePattern = "item_{0}";

		/// <summary>The round 2 scene_ path.</summary>
		public const string Round2Scene_Path = "bonus/round2/scene.object";

		/// <summary>The round 2 scene_ sound bg id.</summary>
		public const string Round2Scene_SoundBgId = "sound_bg";

		/// <summary>The round 2 scene_ sound item id.</summary>
		public const string Round2Scene_SoundItemId = "sound_item";

		/// <summary>The round 2 scene_ transition id.</summary>
		public const string Round2Scene_TransitionId = "transition";

		/// <summary>The round 2 scene_ total win id.</summary>
		public const string Round2Scene_TotalWinId = "total_win";

		/// <summary>The round 2 scene_ sound bg_ default state.</summary>
		public const string Round2Scene_SoundBg_DefaultState = "default";

		/// <summary>The round 2 scene_ sound bg_ stop state.</summary>
		public const string Round2Scene_SoundBg_StopState = "stop";

		/// <summary>The round 2 scene_ sound item_ default state.</summary>
		public const string Round2Scene_SoundItem_DefaultState = "default";

		/// <summary>The round 2 scene_ sound item_ win state.</summary>
		public const string Round2Scene_SoundItem_WinState = "win";

		/// <summary>The round 2 scene_ sound item_ big win state.</summary>
		public const string Round2Scene_SoundItem_BigWinState = "big_win";

		/// <summary>The round 2 scene_ sound item_ lose state.</summary>
		public const string Round2Scene_SoundItem_LoseState = "lose";

		/// <summary>The round 2 scene_ transition_ off state.</summary>
		public const string Round2Scene_Transition_OffState = "off";

		/// <summary>The round 2 scene_ transition_ out state.</summary>
		public const string Round2Scene_Transition_OutState = "out";

		/// <summary>The round 2 scene_ transition_ black state.</summary>
		public const string Round2Scene_Transition_BlackState = "black";

		/// <summary>The round 2 scene_ transition_ in state.</summary>
		public const string Round2Scene_Transition_InState = "in";

		/// <summary>The round 2 scene_ rows_ pattern.</summary>
		public const string Round2Scene_Rows_Pattern = "row_{0}";

		/// <summary>The round 2 scene_ rows_ count.</summary>
		public const int Round2Scene_Rows_Count = 4;

		/// <summary>The round 2 scene_ rows_ item state pattern.</summary>
		public const string Round2Scene_Rows_ItemStatePattern = "item_{0}";

		/// <summary>The round 2 scene_ items rows_ pattern.</summary>
		public const string Round2Scene_ItemsRows_Pattern = "items_row_{0}";

		/// <summary>The round 2 scene_ items rows_ count.</summary>
		public const int Round2Scene_ItemsRows_Count = 4;

		/// <summary>The round 2 scene_ items rows_ default state.</summary>
		public const string Round2Scene_ItemsRows_DefaultState = "default";

		/// <summary>The round 2 scene_ items rows_ open state.</summary>
		public const string Round2Scene_ItemsRows_OpenState = "open";

		/// <summary>The round 2 scene_ items rows_ show state.</summary>
		public const string Round2Scene_ItemsRows_ShowState = "show";

		/// <summary>The round 2 scene_ items rows_ items_ pattern.</summary>
		public const string Round2Scene_ItemsRows_Items_Pattern = "item_{0}";

		/// <summary>The round 2 scene_ items rows_ items_ count.</summary>
		public const int Round2Scene_ItemsRows_Items_Count = 7;

		/// <summary>The round 2 scene_ items rows_ items_ win state.</summary>
		public const string Round2Scene_ItemsRows_Items_WinState = "win";

		/// <summary>The round 2 scene_ items rows_ items_ up state.</summary>
		public const string Round2Scene_ItemsRows_Items_UpState = "up";

		/// <summary>The round 2 scene_ items rows_ items_ big win state.</summary>
		public const string Round2Scene_ItemsRows_Items_BigWinState = "big_win";

		/// <summary>The round 2 scene_ items rows_ items_ lose state.</summary>
		public const string Round2Scene_ItemsRows_Items_LoseState = "lose";

		/// <summary>The round 2 scene_ items rows_ items_ dim state pattern.</summary>
		public const string Round2Scene_ItemsRows_Items_DimStatePattern = "dim_{0}";

		/// <summary>The round 2 scene_ items rows_ items_ card conts_ pattern.</summary>
		public const string Round2Scene_ItemsRows_Items_CardConts_Pattern = "card_cont{0}";

		/// <summary>The round 2 scene_ items rows_ items_ card conts_ count.</summary>
		public const int Round2Scene_ItemsRows_Items_CardConts_Count = 2;

		/// <summary>The round 2 scene_ items rows_ items_ card conts_ item state pattern.</summary>
		public const string Round2Scene_ItemsRows_Items_CardConts_ItemStatePattern = "item_{0}";

		/// <summary>The win scene_ path.</summary>
		public const string WinScene_Path = "bonus/win/scene.object";

		/// <summary>The win scene_ back to game id.</summary>
		public const string WinScene_BackToGameId = "back_to_game";

		/// <summary>The win scene_ share id.</summary>
		public const string WinScene_ShareId = "share";

		/// <summary>The win scene_ total win text id.</summary>
		public const string WinScene_TotalWinTextId = "total_win_text";

		/// <summary>The win scene_ formula text id.</summary>
		public const string WinScene_FormulaTextId = "formula_text";

		/// <summary>The win scene_ pages id.</summary>
		public const string WinScene_PagesId = "pages";

		/// <summary>The win scene_ pages_ win state.</summary>
		public const string WinScene_Pages_WinState = "win";

		/// <summary>The win scene_ pages_ lose state.</summary>
		public const string WinScene_Pages_LoseState = "lose";

		#endregion
	}
}
