/*
 * String ids, state names and path patterns that the Game001 mini-game uses to find its scene
 * objects, plus its round values.
 */
namespace BRITEVEX.Machines.Slots.Games.Game001.MiniGame
{
	public static class Constants
	{
		public static class Resources
		{
			public const string IntroSceneStartId = "start";
			public const int ItemsCount = 5;
			/// <summary>
			/// Composite format pattern: string.Format with round 2 gives
			/// "bonus/round2/scene.object".
			/// </summary>
			public const string RoundScenePathPattern = "bonus/round{0}/scene.object";
			public const string RoundSceneTotalWinTextId = "total_win_text";
			public const string RoundSceneItemWinTxtId = "win_txt";
			/// <summary>
			/// Format pattern: index 3 gives "item_3".
			/// </summary>
			public const string RoundSceneItemsIdPattern = "item_{0}";
			/// <summary>
			/// Format pattern: index 1 gives "circle1".
			/// </summary>
			public const string CirclesIdPattern = "circle{0}";
			public const string CircleStateDefault = "default";
			public const string CircleStateHide = "hide";
			public const string RoundSceneItemWinState = "win";
			public const string RoundSceneItemLoseDimState = "lose_dim";
			public const string RoundSceneItemUpState = "up";
			public const string RoundSceneItemWinDimState = "win_dim";
			public const string RoundSceneItemLoseState = "lose";
			public const string RoundSceneBackgroundSoundId = "background_sound";
			public const string RoundSceneBackgroundSoundDefaultState = "default";
			public const string RoundSceneBackgroundSoundStopState = "stop";

			public const string WinSceneFormulaTextId = "formula_text";
			public const string WinSceneShareId = "share";
			/// <summary>
			/// Same text as RoundSceneTotalWinTextId, but kept as a separate constant, so each
			/// scene's id can change on its own.
			/// </summary>
			public const string WinSceneTotalWinTextId = "total_win_text";
			public const string WinSceneBackToGameId = "back_to_game";
		}

		public static class RoundValues
		{
			/// <summary>
			/// A negative value, so it never matches a valid array index.
			/// </summary>
			public const int DefaultPikedItemId = -1;
			/// <summary>
			/// Equal to Resources.ItemsCount (both are 5) but not linked to it. Changing one leaves
			/// the other unchanged.
			/// </summary>
			public const int RoundItemsCount = 5;
			public const int RoundWaitTime = 2000; //2s.
		}
	}
}
