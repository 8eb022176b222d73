namespace BRITEVEX.WhammyMinigame.Api.Constants
{
	public static class WhammyMinigameAssets
	{
		/// <summary>
		/// Const strings are baked into calling assemblies, so changing one means rebuilding them.
		/// </summary>
		public const string AssetTag = "whammy_minigame";

        public const string BackgroundAssetName = "background";

        // Template to find the spaceX prefab. Should be filled with space # eg 1 to get space1.
        public const string SpaceAssetNameTemplate = "space{0}";
	}
}
