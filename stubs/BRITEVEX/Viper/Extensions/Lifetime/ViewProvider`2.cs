// Stand-in written from the program's callers: BRITEVEX.Viper.Extensions.Lifetime.ViewProvider is used here but not held by this program.

namespace BRITEVEX.Viper.Extensions.Lifetime
{
    public partial class ViewProvider<T1, T2>
    {
        public ViewProvider() { }
        public virtual global::System.Threading.Tasks.Task<global::BRITEVEX.SlotoCardsV2.Album.Album.View.IAlbumView> GetViewAsync(global::Monosyne.Scene.V3.ContainerNode container, global::System.Threading.CancellationToken cancellationToken, int sceneIndex) => default;
        public ViewProvider(dynamic currentScope) { }
    }
}
