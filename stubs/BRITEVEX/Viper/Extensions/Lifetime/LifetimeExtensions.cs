// Stand-in written from the program's callers: BRITEVEX.Viper.Extensions.Lifetime.LifetimeExtensions is used here but not held by this program.

namespace BRITEVEX.Viper.Extensions.Lifetime
{
    public static partial class LifetimeExtensions
    {
        public static global::System.Threading.Tasks.Task ObserveInitialize(this global::BRITEVEX.SlotoCardsV2.Album.Album.Presenter.AlbumBgPresenter self) => default;
        public static global::System.Threading.Tasks.Task ObserveInitialize(this global::BRITEVEX.SlotoCardsV2.Album.Album.Presenter.AlbumInfoPresenter self) => default;
    }
}
