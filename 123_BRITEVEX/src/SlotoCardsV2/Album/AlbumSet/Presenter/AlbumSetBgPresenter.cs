/*
 * Keeps the album-set background in step with the current set. On initialize it applies the
 * current set's background, then listens for set changes until it is disposed. For each set, the
 * interactor turns the background URL in the set config into the URL the view loads.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter
{
    public class AlbumSetBgPresenter : PresenterBase
    {
        readonly IAlbumSetBgView _view;
        readonly IAlbumSetBgInteractor _interactor;

        public AlbumSetBgPresenter(IAlbumSetBgView view, IAlbumSetBgInteractor interactor)
        {
            _view = view;
            _interactor = interactor;
        }

        /// <summary>
        /// The current value is applied before subscribing, so a background is shown even if no
        /// change event ever fires.
        /// </summary>
        protected override Task OnInitialize()
        {
            OnCurrentSetChanged(_interactor.CurrentSet.Value);
            Subscribe();
            return Core.Utils.TaskUtils.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        void OnCurrentSetChanged(SetState state)
        {
            var url = _interactor.GetBackgroundUrl(state.Config.BackgroundUrl);
            _view.SetBackgroung(url);
        }

        void Subscribe()
        {
            _interactor.CurrentSet.ValueChanged += OnCurrentSetChanged;
        }

        void Unsubscribe()
        {
            _interactor.CurrentSet.ValueChanged -= OnCurrentSetChanged;
        }
    }
}
