/*
 * Holds the doors game's tuning numbers and progress state keys as const fields; const values are
 * copied into each caller at compile time, so code in another assembly sees a change only after it
 * is rebuilt.
 */
namespace BRITEVEX.DoorsGame
{
	public static class DoorsGameConstants
	{
		public const int ActiveCabinShift = 1;
		public const float FadeCoefficientForPreviewMode = 0.5f;
		/// <summary>
		/// The int literal 0 is converted to the float 0f here.
		/// </summary>
		public const float InvisibleFadeCoefficient = 0;
		public const int TimerInterval = 3700;
		public const int DoorsCount = 5;
		public const int LastActiveCabin = 4;
		public const int ProgressCurrentCabinPosition = 4;
		public const int ProgressTotalCabinsAmount = 10;
		public const string DefaultActiveProgressState = "defaultActive";
		public const string DefaultDimmedProgressState = "defaultDimmed";
		public const string GoldActiveProgressState = "goldActive";
		public const string GoldDimmedProgressState = "goldDimmed";
		/// <summary>
		/// FirstActiveCabin and FirstBoardId start at 1, while FirstCabinIndex starts at 0.
		/// </summary>
		public const int FirstActiveCabin = 1;
		public const string DefaultGrandPrizeProgressState = "defaultGrandPrize";
		public const int GoldenCabinSkinIndex = 0;
		public const int DefaultCabinSkinIndex = 1;
		public const float CoinsAmountAnimationDurationMs = 3500f;
		public const int FinalAnimationDrawOrderShift = 5;
		public const int FirstCabinIndex = 0;
		public const int FirstBoardId = 1;
	}
}
