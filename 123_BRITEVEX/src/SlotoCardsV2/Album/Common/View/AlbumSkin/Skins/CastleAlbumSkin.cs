/*
 * Castle album skin made of fixed values: album scene index 10, WosSceneIndex 1, and milestones
 * progress bar off. Every other flag, including both indications, returns true.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins
{
	public class CastleAlbumSkin : IAlbumSkin
	{
		public AlbumSetSkinType AlbumSetSkin => AlbumSetSkinType.Castle;
		public int AlbumSceneIndex => 10;
		public bool IsHeaderAnimatedStateSupported => true;
		public bool IsShinyTransitionAnimationSupported => true;
		public bool IsMilestonesProgressBarSupported => false;
		public int WosSceneIndex => 1;
		public bool IsPossibleShinyCardIndicationEnabled => true;
		public bool IsConversionDuplicatesIndicationEnabled => true;
	}
}
