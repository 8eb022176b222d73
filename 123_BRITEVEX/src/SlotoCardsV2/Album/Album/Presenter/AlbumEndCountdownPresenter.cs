/*
 * Shows the album end countdown when the interactor enables it. A TimerPresenter child is built
 * with its own container registrations from TimerConfiguration: the remaining time as TimerData, a
 * formatter that renders it with plural-aware text, and this presenter's view as the timer view.
 * When that child's observation completes, the view is hidden.
 */
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.SlotoCardsV2.Album.Album.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Presenter
{
    internal class AlbumEndCountdownPresenter : PresenterBase
    {
        private readonly IAlbumEndCountdownInteractor _interactor;
        private readonly IAlbumEndTimerView _view;

        public AlbumEndCountdownPresenter(IAlbumEndCountdownInteractor interactor, IAlbumEndTimerView view)
        {
            _interactor = interactor;
            _view = view;
        }

        protected override Task OnInitialize()
        {
            _view.SetActive(_interactor.IsTimerEnabled);

            // When the timer is disabled, no timer is created, so the view stays hidden and
            // OnAlbumExpired never runs.
            if (_interactor.IsTimerEnabled)
            {
                AddChild<TimerPresenter>(TimerConfiguration)
                    .Observe()
                    .Then(OnAlbumExpired, DisposeToken);
            }

            return Task.CompletedTask;
        }

        protected override void OnDispose() { }

        private Task<Unit> OnAlbumExpired()
        {
            _view.SetActive(false);
            return Task.FromResult(Unit.Nothing);
        }

        private void TimerConfiguration(ContainerBuilder b)
        {
            var data = new TimerData(_interactor.TimeToAlbumEnd);
            var timeFormatter = new AlbumEndTimeFormatter(_view.PluralTextResolver);
            b.RegisterInstance(data);
            b.RegisterInstance(timeFormatter).As<ITimeFormatter>();
            // ExternallyOwned keeps the timer's container from disposing the view, which this
            // presenter received from its parent and still uses in OnAlbumExpired.
            b.RegisterInstance(_view).As<ITimerView>().ExternallyOwned();
        }

        private class AlbumEndTimeFormatter : ITimeFormatter
        {
            private readonly IPluralTextResolver _pluralTextResolver;

            public AlbumEndTimeFormatter(IPluralTextResolver pluralTextResolver)
            {
                _pluralTextResolver = pluralTextResolver;
            }

            /// <summary>
            /// Delegates to TimeFormatter.FormatTimeToEnd with the view's plural resolver, so the
            /// timer view shows the time left until the album ends.
            /// </summary>
            public string FormatTime(long timeValue)
            {
                return TimeFormatter.FormatTimeToEnd(timeValue, _pluralTextResolver);
            }
        }
    }
}
