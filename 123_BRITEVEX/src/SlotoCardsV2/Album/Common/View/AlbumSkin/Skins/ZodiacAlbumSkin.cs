/*
 * Constant settings for the Zodiac skin: AlbumSceneIndex 7 and WosSceneIndex 1. Every flag is on,
 * including the milestones progress bar, header animation, shiny transition and both card
 * indications.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins
{
    public class ZodiacAlbumSkin : IAlbumSkin
    {
        #region IAlbumSkin implementation

        public AlbumSetSkinType AlbumSetSkin => AlbumSetSkinType.Zodiac;
        public int AlbumSceneIndex => 7;

        public bool IsHeaderAnimatedStateSupported => true;

        public bool IsShinyTransitionAnimationSupported => true;

        public bool IsMilestonesProgressBarSupported => true;

        public int WosSceneIndex => 1;

        public bool IsPossibleShinyCardIndicationEnabled => true;

        public bool IsConversionDuplicatesIndicationEnabled => true;

        #endregion IAlbumSkin implementation
    }
}
