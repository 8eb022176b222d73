/*
 * Constant settings for the Shinyland skin: AlbumSceneIndex 11 and WosSceneIndex 1. Header
 * animation and shiny transition are on, while the milestones bar and both the shiny and
 * duplicate-conversion indications are off.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins
{
    public class ShinylandAlbumSkin : IAlbumSkin
    {
        #region IAlbumSkin implementation

        public AlbumSetSkinType AlbumSetSkin => AlbumSetSkinType.Shinyland;
        public int AlbumSceneIndex => 11;

        public bool IsHeaderAnimatedStateSupported => true;

        public bool IsShinyTransitionAnimationSupported => true;

        public bool IsMilestonesProgressBarSupported => false;

        public int WosSceneIndex => 1;

        public bool IsPossibleShinyCardIndicationEnabled => false;

        public bool IsConversionDuplicatesIndicationEnabled => false;

        #endregion IAlbumSkin implementation
    }
}
