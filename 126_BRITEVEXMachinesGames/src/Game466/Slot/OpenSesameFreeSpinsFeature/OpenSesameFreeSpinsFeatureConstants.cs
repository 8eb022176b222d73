/*
 * Holds node ids, state names, id patterns and numeric settings for the Open Sesame free-spins
 * feature and its start popup, all as compile-time constants.
 */
namespace BRITEVEX.Machines.Games.Game466.Slot.OpenSesameFreeSpinsFeature
{
	/// <summary>
	/// OpenSesameFreeSpins constants
	/// </summary>
	internal static class OpenSesameFreeSpinsFeatureConstants
	{
		public const string OpenSesameFsGameFieldsFeatureId = "OpenSesameFsGameFieldsFeatureId";
		public const string OpenSesameFsGameFieldsFeatureAnimationId = "OpenSesameFsGameFieldsFeatureAnimationId";

		public const string RedGameFieldBgState = "red";
		public const string GoldGameFieldBgState = "gold";

		public const string GameFieldBgIdPattern = "slot_ui_";

		/// <summary>
		/// Composite format string with two placeholders; formatting it with 2 and 1 yields
		/// reel_2_icon_1.
		/// </summary>
		public const string WildIconsIdPattern = "reel_{0}_icon_{1}";

		public const string FreeSpinsTxtId = "txt_fs_counter";
		public const string TotalWinTxtId = "txt_total_win";
		/// <summary>
		/// Suffix added to a text id, so txt_total_win with this suffix gives txt_total_win_gold.
		/// </summary>
		public const string GoldTxtIdPostfix = "_gold";

		public const int GoldenIconIdModifier = 20;

		public const float TotalWinTextAnimationTime = 500f;

		/// <summary>
		/// Start FS popup constants
		/// </summary>
		public const string OpenSesameStartFreeSpinsPopupAnimationId = "OpenSesameStartFreeSpinsPopupAnimationId";

		public const string StartFsCharacterIconId = "character_icon";
		public const string StartFsGoldIconsIdPattern = "icon_gold_";

		/// <summary>
		/// Upper bound for the number of gold icons in the start popup.
		/// </summary>
		public const int MaxGoldIconsCount = 3;

		/// <summary>
		/// Events
		/// </summary>
		public const string OpenSesameShowStartFsPopupEvent = "OpenSesameShowStartFsPopup";
	}
}
