/*
 * Jungle album skin made of fixed values: album scene index 9 and WosSceneIndex 1. Every flag
 * returns true, including the milestones progress bar, which most other skins turn off.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins
{
	public class JungleAlbumSkin : IAlbumSkin
	{
		public AlbumSetSkinType AlbumSetSkin => AlbumSetSkinType.Jungle;
		public int AlbumSceneIndex => 9;
		public bool IsHeaderAnimatedStateSupported => true;
		public bool IsShinyTransitionAnimationSupported => true;
		public bool IsMilestonesProgressBarSupported => true;
		public int WosSceneIndex => 1;
		public bool IsPossibleShinyCardIndicationEnabled => true;
		public bool IsConversionDuplicatesIndicationEnabled => true;
	}
}
