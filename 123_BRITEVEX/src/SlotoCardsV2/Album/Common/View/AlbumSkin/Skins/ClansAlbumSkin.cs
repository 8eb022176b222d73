/*
 * Clans album skin made of fixed values: album scene index 2 and WosSceneIndex 0. Every flag
 * returns true, including the milestones progress bar, which most other skins turn off.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins
{
	public class ClansAlbumSkin : IAlbumSkin
	{
		public AlbumSetSkinType AlbumSetSkin => AlbumSetSkinType.Clans;
		public int AlbumSceneIndex => 2;
		public bool IsHeaderAnimatedStateSupported => true;
		public bool IsShinyTransitionAnimationSupported => true;
		public bool IsMilestonesProgressBarSupported => true;
		public int WosSceneIndex => 0;
		public bool IsPossibleShinyCardIndicationEnabled => true;
		public bool IsConversionDuplicatesIndicationEnabled => true;
	}
}
