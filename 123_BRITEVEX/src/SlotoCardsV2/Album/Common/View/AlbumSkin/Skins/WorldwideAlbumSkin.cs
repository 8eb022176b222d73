/*
 * Constant settings for the internal Worldwide skin: AlbumSceneIndex 0 and WosSceneIndex 0. Header
 * animation, shiny transition and the milestones bar are off, while both the shiny and
 * duplicate-conversion indications are on.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins
{
    internal class WorldwideAlbumSkin : IAlbumSkin
    {
        #region IAlbumSkin implementation

        public AlbumSetSkinType AlbumSetSkin => AlbumSetSkinType.Worldwide;
        public int AlbumSceneIndex => 0;

        public bool IsHeaderAnimatedStateSupported => false;

        public bool IsShinyTransitionAnimationSupported => false;

        public bool IsMilestonesProgressBarSupported => false;

        public int WosSceneIndex => 0;

        public bool IsPossibleShinyCardIndicationEnabled => true;

        public bool IsConversionDuplicatesIndicationEnabled => true;

        #endregion IAlbumSkin implementation
    }
}
