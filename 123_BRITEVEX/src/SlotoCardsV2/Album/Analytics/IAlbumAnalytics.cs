/*
 * Analytics hooks for the album: album opening with id, iteration and gallery source, set opening,
 * card info clicks, menu items and menu visibility, tutorial clicks, indication clicks, recomplete
 * clicks and duplicate conversion.
 */
using BRITEVEX.SlotoCardsV2.API.Gallery;

namespace BRITEVEX.SlotoCardsV2.Album.Analytics
{
    interface IAlbumAnalytics
    {
        void AlbumOpened(int albumId, int iteration, GalleryOpenSource source);
        void SetOpened(int albumId, int setId);
        void CardInfoClicked(int cardId);
        void MenuItemClicked(string item);
        void MenuShowed(bool showed);
        void TutorialClicked();
        void AlbumShinyChallengeIndicationClicked();
        void AceChallengeIndicationClicked();
        void RecompleteClicked();
        void ConvertDuplicatesClicked();

        void LogOnConversationIndicationClick();
    }
}
