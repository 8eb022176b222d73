/*
 * Shows the background sound view, starts playback and then follows toggle events from the shared
 * aggregator. A true value plays and a false value pauses. Toggles that arrive after the presenter
 * has completed are ignored, and the subscription is removed on disposal.
 */
namespace BRITEVEX.SlotoCardsV2.Album.BackgroundSound.Presenter
{
    using Core.Utils;
    using SF.Common.UI;
    using BRITEVEX.SlotoCardsV2.Album.BackgroundSound.Interactor;
    using BRITEVEX.SlotoCardsV2.Album.BackgroundSound.View;
    using BRITEVEX.Viper;
    using System;
    using System.Threading.Tasks;

    public class AlbumBackgroundSoundPresenter : PresenterBase
    {
        private readonly IAlbumBackgroundSoundView _view;
        private readonly IViewContext _viewContext;
        private readonly IAlbumBackgroundSoundEventAggregator _eventAggregator;

        public AlbumBackgroundSoundPresenter(
            IAlbumBackgroundSoundView view,
            IViewContext viewContext,
            IAlbumBackgroundSoundEventAggregator eventAggregator)
        {
            _view = view;
            _viewContext = viewContext;
            _eventAggregator = eventAggregator;
        }

        protected override Task OnInitialize()
        {
            // The view's display is tied to DisposeToken, so it goes when the presenter is
            // disposed.
            _viewContext.Show(_view, DisposeToken);

            // The subscription comes before the first Play. A toggle published after this line
            // reaches the view.
            _eventAggregator.ToggleSound.Subscribe(ToggleSound);

            _view.Play();

            return TaskUtils.CompletedTask;
        }

        private void ToggleSound(bool play)
        {
            // This guards against events that arrive once the presenter has finished, so the view
            // is not touched.
            if (Completed)
                return;

            if(play)
            {
                _view.Play();
            }
            else
            {
                _view.Pause();
            }
        }

        protected override void OnDispose()
        {
            // Without this, the single shared aggregator would keep calling into the disposed
            // presenter.
            _eventAggregator.ToggleSound.Unsubscribe(ToggleSound);
        }
    }
}
