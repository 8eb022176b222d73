/*
 * Constant settings for the TimeTraveling skin: AlbumSceneIndex 4 and WosSceneIndex 0. Every flag
 * is on, including the milestones progress bar, header animation, shiny transition and both card
 * indications.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins
{
    public class TimeTravelingAlbumSkin : IAlbumSkin
    {
        #region IAlbumSkin implementation

        public AlbumSetSkinType AlbumSetSkin => AlbumSetSkinType.TimeTraveling;
        public int AlbumSceneIndex => 4;

        public bool IsHeaderAnimatedStateSupported => true;

        public bool IsShinyTransitionAnimationSupported => true;

        public bool IsMilestonesProgressBarSupported => true;

        public int WosSceneIndex => 0;

        public bool IsPossibleShinyCardIndicationEnabled => true;

        public bool IsConversionDuplicatesIndicationEnabled => true;

        #endregion IAlbumSkin implementation
    }
}
