/*
 * Constant settings for the Shiny album skin: AlbumSceneIndex 1 and WosSceneIndex 0. Header
 * animation, shiny transition and both card indications are on, and the milestones progress bar is
 * off.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins
{
    internal class ShinyAlbumSkin : IAlbumSkin
    {
        #region IAlbumSkin implementation

        public AlbumSetSkinType AlbumSetSkin => AlbumSetSkinType.Shiny;
        public int AlbumSceneIndex => 1;

        public bool IsHeaderAnimatedStateSupported => true;

        public bool IsShinyTransitionAnimationSupported => true;

        public bool IsMilestonesProgressBarSupported => false;

        public int WosSceneIndex => 0;

        public bool IsPossibleShinyCardIndicationEnabled => true;

        public bool IsConversionDuplicatesIndicationEnabled => true;

        #endregion IAlbumSkin implementation
    }
}
