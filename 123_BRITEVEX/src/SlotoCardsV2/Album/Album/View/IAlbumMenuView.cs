/*
 * The album menu view raises click events for tutorials, rules, history, archive and showing or
 * hiding the menu. It also toggles its own visibility, the history badge and the archive button,
 * shows a completed-iteration cover and plays an awaitable completion animation.
 */
using System;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public interface IAlbumMenuView
    {
        event Action TutorialsClicked;
        event Action RulesClicked;
        event Action HistoryClicked;
        event Action ArchiveClicked;
        event Action ShowMenuClicked;
        event Action HideMenuClicked;

        /// <summary>
        /// The count arrives as a ready-made string, so the view does no number formatting itself.
        /// </summary>
        void SetHistoryCount(string countStr);
        void SetActive(bool active);
        void SetHistoryCountActive(bool active);
        void SetArchiveButtonActive(bool active);
        void ShowMenu();
        void HideMenu();

        void SetCompletedItrationCover(string coverUrl);
        Task<Unit> PlayAlbumCompletionAnimation();
    }
}
