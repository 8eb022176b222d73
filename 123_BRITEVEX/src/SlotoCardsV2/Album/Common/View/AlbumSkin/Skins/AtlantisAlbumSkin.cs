/*
 * Atlantis album skin made of fixed values: album scene index 8, WosSceneIndex 1, and milestones
 * progress bar off. Every other flag, including both indications, returns true.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins
{
	public class AtlantisAlbumSkin : IAlbumSkin
	{
		public AlbumSetSkinType AlbumSetSkin => AlbumSetSkinType.Atlantis;
		public int AlbumSceneIndex => 8;
		public bool IsHeaderAnimatedStateSupported => true;
		public bool IsShinyTransitionAnimationSupported => true;
		public bool IsMilestonesProgressBarSupported => false;
		public int WosSceneIndex => 1;
		public bool IsPossibleShinyCardIndicationEnabled => true;
		public bool IsConversionDuplicatesIndicationEnabled => true;
	}
}
