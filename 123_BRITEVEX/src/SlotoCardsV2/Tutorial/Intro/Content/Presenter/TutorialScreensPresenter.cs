/*
 * Drives the paged screenshot viewer. On initialize it sets the page range from the interactor's
 * image count, sends the first image, wires the view's next, previous and story events, and shows
 * the view. The presenter completes when the show task finishes, and disposing it unhooks the
 * events. Next and Previous move a zero-based index within 0 to _maxPageNum, update the buttons'
 * enabled state and push the matching stream to the view. The story event opens the video
 * presenter as a child.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Interactor;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.View;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Content.Presenter
{
    internal class TutorialScreensPresenter : PresenterBase
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger("TutorialScreensPresenter");

        private readonly ITutorialScreensInteractor _interactor;
        private readonly IGalleryTutorialView _view;
        private readonly IViewContext _context;

        private const int MinPageNum = 0;
        /// <summary>
        /// This is the last valid page index: the image count minus one, or 0 when no images were
        /// loaded.
        /// </summary>
        private int _maxPageNum;
        private int _current;

        public TutorialScreensPresenter(ITutorialScreensInteractor interactor, IGalleryTutorialView tutorialView, IViewContext viewContext)
        {
            _interactor = interactor;
            _view = tutorialView;
            _context = viewContext;
        }

        protected override Task OnInitialize()
        {
            InitializePages();
            Subscribe();

            // Initialization returns at once instead of awaiting the show. Complete runs only
            // after the show task finishes, and both calls receive DisposeToken.
            _context.Show(_view, DisposeToken).Then(Complete, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        private void InitializePages()
        {
            if (_interactor.ImageCount > 0)
            {
                _maxPageNum = _interactor.ImageCount - 1;
                UpdateCurrentPage();
                return;
            }

            // With no images, _maxPageNum stays 0, so OnNext and OnPrev never move off page 0 and
            // no stream is sent to the view.
            _maxPageNum = 0;
            Logger.Info("Screens were not loaded.");
        }

        private void Subscribe()
        {
            _view.OnNext += OnNext;
            _view.OnPrevious += OnPrev;
            _view.OnStoryClicked += OnStory;
        }

        private void Unsubscribe()
        {
            _view.OnNext -= OnNext;
            _view.OnPrevious -= OnPrev;
            _view.OnStoryClicked -= OnStory;
        }

        private void UpdateCurrentPage()
        {
            Stream screenshot = _interactor.GetImageStream(_current);
            _view.UpdateStream(screenshot);
        }

        private void OnNext()
        {
            if (_current < _maxPageNum)
            {
                _current++;
                ChangePage(_current);
            }
        }

        private void OnPrev()
        {
            if (_current > MinPageNum)
            {
                _current--;
                ChangePage(_current);
            }
        }

        private void ChangePage(int number)
        {
            // Example with three images (_maxPageNum 2): on page 2, Next is disabled and Previous
            // is enabled. On page 0, Next is enabled and Previous is disabled.
            _view.SetNextEnabled(number < _maxPageNum);
            _view.SetPrevEnabled(number > MinPageNum);
            UpdateCurrentPage();
        }

        private async void OnStory()
        {
            await AddChild<TutorialVideoPresenter, IViewContext>(_context).Observe();
        }
    }
}
