/*
 * Constant settings for the SlotoCity skin: AlbumSceneIndex 3 and WosSceneIndex 0. Header
 * animation, shiny transition and both card indications are on, and the milestones progress bar is
 * off.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins
{
    public class SlotoCityAlbumSkin : IAlbumSkin
    {
        #region IAlbumSkin implementation

        public AlbumSetSkinType AlbumSetSkin => AlbumSetSkinType.SlotoCity;
        public int AlbumSceneIndex => 3;

        public bool IsHeaderAnimatedStateSupported => true;

        public bool IsShinyTransitionAnimationSupported => true;

        public bool IsMilestonesProgressBarSupported => false;

        public int WosSceneIndex => 0;

        public bool IsPossibleShinyCardIndicationEnabled => true;

        public bool IsConversionDuplicatesIndicationEnabled => true;

        #endregion IAlbumSkin implementation
    }
}
