/*
 * Describes an album skin: its AlbumSetSkinType, the AlbumSceneIndex and WosSceneIndex scene
 * numbers, and boolean switches for header animation, shiny transition, the milestones progress
 * bar and two card indications.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins
{
    public interface IAlbumSkin
    {
        AlbumSetSkinType AlbumSetSkin { get; }
        
        /// <summary>
        /// Both scene indices are plain ints; the contract sets no range on them.
        /// </summary>
        int AlbumSceneIndex { get; }
        
        bool IsHeaderAnimatedStateSupported { get; }
        
        bool IsShinyTransitionAnimationSupported { get; }
        bool IsMilestonesProgressBarSupported { get; }
        int WosSceneIndex { get; }
        
        bool IsPossibleShinyCardIndicationEnabled { get; }
        
        bool IsConversionDuplicatesIndicationEnabled { get; }
    }
}
