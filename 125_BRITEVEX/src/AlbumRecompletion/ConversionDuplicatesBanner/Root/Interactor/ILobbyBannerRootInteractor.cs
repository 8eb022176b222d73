/*
 * Exposes one void call, MonitorConversionUpdates, with no way to await or stop it.
 */
namespace BRITEVEX.AlbumRecompletion.ConversionDuplicatesBanner.Root.Interactor
{
    internal interface ILobbyBannerRootInteractor
    {
        void MonitorConversionUpdates();
    }
}
