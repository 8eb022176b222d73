// Stand-in for the framework's remote-assets download settings (BRITEVEX.RemoteResourcesExtensions.Contracts): the
// version of the remote assets the client loads, as the assets loader sets it (none until then).
namespace BRITEVEX.RemoteResourcesExtensions.Contracts
{
    public interface IDownloadAssetsSettings
    {
        string RemoteAssetsVersion { get; }
    }

    public class DownloadAssetsSettings : IDownloadAssetsSettings
    {
        public string RemoteAssetsVersion { get; set; }
    }
}
