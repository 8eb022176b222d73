/*
 * Handles the album menu: it shows and hides the menu, opens tutorials, rules and history, and
 * records each of these actions in analytics. The archive entry is delegated to an
 * AlbumArchivePresenter child that shares this view, so this presenter only logs archive clicks.
 * On initialization it activates the view, optionally loads the completed-iteration cover,
 * subscribes to the view events and fetches the history badge count; disposal removes the same
 * handlers. Tutorials and history run commands in a child view context that is disposed when the
 * command finishes, and history refreshes the badge afterwards.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core.Utils;
using Monosyne;
using BRITEVEX.SlotoCardsV2.Album.Album.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.SlotoCardsV2.Album.Analytics;
using BRITEVEX.SlotoCardsV2.Album.History.Command;
using BRITEVEX.SlotoCardsV2.Album.Rules.Presenter;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Command;
using BRITEVEX.Viper;
using SF.Common;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Presenter
{
    /// <summary>
    /// Wraps all menu actions.
    /// </summary>
    internal class AlbumMenuPresenter : PresenterBase
    {
        /// <summary>
        /// The member names are sent to analytics through ToString, so renaming one changes the
        /// logged item name.
        /// </summary>
        private enum MenuItemType
        {
            Archive,
            History,
            Rules
        }

        private readonly IAlbumMenuView _view;
        private readonly IAlbumMenuInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly IShowHistoryCommand _showHistoryCommand;
        private readonly IShowTutorialCommand _tutorialCommand;
        private readonly IAlbumAnalytics _albumAnalytics;

        public AlbumMenuPresenter(IAlbumMenuView view,
            IAlbumMenuInteractor interactor, 
            IViewContext viewContext,
            IShowHistoryCommand historyCommand, 
            IShowTutorialCommand tutorialCommand,
            IAlbumAnalytics albumAnalytics)
        {
            _view = view;
            _interactor = interactor;
            _showHistoryCommand = historyCommand;
            _tutorialCommand = tutorialCommand;
            _viewContext = viewContext;
            _albumAnalytics = albumAnalytics;
        }

        protected override Task OnInitialize()
        {
            // The child is added before Subscribe, so the archive presenter attaches its own
            // ArchiveClicked handler to the shared view first.
            AddChild<AlbumArchivePresenter, IAlbumMenuView>(_view);
            
            _view.SetActive(true);
            
            InitializeCompletedIterationCover();
            Subscribe();
            
            UpdateHistoryCounter();
            
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        private async void OnTutorialsClicked()
        {
            LogTutorialClicked();
           
            using (IViewContext childContext = _viewContext.CreateChild())
            {
                int galleryAlbumId = _interactor.CurrentAlbumId;
                int galleryAlbumIteration = _interactor.CurrentAlbumIteration;
                // The tutorial context carries the gallery's current album id and iteration plus
                // the child view context, which is disposed once the command's task completes.
                GalleryTutorialContext tutorialContext = new GalleryTutorialContext(galleryAlbumId, galleryAlbumIteration, false, childContext);
                await _tutorialCommand.Execute(tutorialContext);
            }
        }

        private void OnRulesClicked()
        {
            LogMenuClicked(MenuItemType.Rules);
            
            // The child context is registered in the rules presenter's container and not disposed
            // here, unlike the contexts of the tutorial and history handlers.
            AddChild<RulesPresenter>(b =>
            {
                b.RegisterInstance(_viewContext.CreateChild());
            });
        }

        private async void OnHistoryClicked()
        {
            LogMenuClicked(MenuItemType.History);
            
            using (IViewContext childContext = _viewContext.CreateChild())
            {
                // Once the history command's task completes, the unread badge is fetched again
                // through UpdateHistoryCounter.
                await _showHistoryCommand.Execute(childContext)
                    .Then(UpdateHistoryCounter, DisposeToken);
            }
        }

        private void OnArchiveClicked()
        {
            // This handler only logs; opening the archive is handled by the AlbumArchivePresenter
            // child on the same event.
            LogMenuClicked(MenuItemType.Archive);
        }

        private void OnShowMenuClicked()
        {
            LogMenuShowed(true);
            
            _view.ShowMenu();
        }

        private void OnHideMenuClicked()
        {
            LogMenuShowed(false);
            
            _view.HideMenu();
        }
        
        private void InitializeCompletedIterationCover()
        {
            if (!_interactor.ShouldShowAlbumCover)
            {
                return;
            }
            
            // A failed cover request is ignored and leaves the cover unset, with Unit.Nothing as
            // the fallback result.
            Observable.FromAsync(_interactor.GetAlbumCoverUrl)
                .Then(url =>
                {
                    _view.SetCompletedItrationCover(url);
                }, DisposeToken)
                .Catch(exception =>
                {
                }, Unit.Nothing, DisposeToken);
        }
        
        private void UpdateHistoryCounter()
        {
            // Errors are ignored here too, so a failed count leaves the badge as it was.
            Observable.FromAsync(_interactor.GetHistoryCount)
                .Then(UpdateHistoryView, DisposeToken)
                .Catch(exception =>
                {
                }, Unit.Nothing, DisposeToken);
        }

        private void UpdateHistoryView(int unreadCount)
        {
            // For example, a count of 3 shows the badge with the text 3, while 0 or a negative
            // count hides it without changing its text.
            bool isCounterActive = unreadCount > 0;      
            _view.SetHistoryCountActive(isCounterActive);
            if (isCounterActive)
            {
                _view.SetHistoryCount(unreadCount.ToString());
            }
        }
        
        private void Subscribe()
        {
            _view.TutorialsClicked += OnTutorialsClicked;
            _view.RulesClicked += OnRulesClicked;
            _view.HistoryClicked += OnHistoryClicked;
            _view.ArchiveClicked += OnArchiveClicked;       
            _view.ShowMenuClicked += OnShowMenuClicked;
            _view.HideMenuClicked += OnHideMenuClicked;
        }
        
        /// <summary>
        /// This must remove exactly the handlers added in Subscribe, or the view keeps calling a
        /// disposed presenter.
        /// </summary>
        private void Unsubscribe()
        {
            _view.TutorialsClicked -= OnTutorialsClicked;
            _view.RulesClicked -= OnRulesClicked;
            _view.HistoryClicked -= OnHistoryClicked;
            _view.ArchiveClicked -= OnArchiveClicked;
            _view.ShowMenuClicked -= OnShowMenuClicked;
            _view.HideMenuClicked -= OnHideMenuClicked;
        }
        
        private void LogTutorialClicked()
        {
            _albumAnalytics.TutorialClicked();
        }
        
        private void LogMenuClicked(MenuItemType itemType)
        {
            _albumAnalytics.MenuItemClicked(itemType.ToString());
        }
        
        private void LogMenuShowed(bool showed)
        {
            _albumAnalytics.MenuShowed(showed);
        }
    }
}
