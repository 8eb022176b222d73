/*
 * Legacy album skin made of fixed values: both scene indices are 0, and the header animation,
 * shiny transition and milestones bar are off. Only the two indication flags return true.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins
{
	internal sealed class LegacyAlbumSkin : IAlbumSkin
	{
		public AlbumSetSkinType AlbumSetSkin => AlbumSetSkinType.Legacy;
		public int AlbumSceneIndex => 0;
		public bool IsHeaderAnimatedStateSupported => false;
		public bool IsShinyTransitionAnimationSupported => false;
		public bool IsMilestonesProgressBarSupported => false;
		public int WosSceneIndex => 0;
		public bool IsPossibleShinyCardIndicationEnabled => true;
		public bool IsConversionDuplicatesIndicationEnabled => true;
	}
}
