// Stand-in for the framework's remote assets tag handler contract (BRITEVEX.RemoteResourcesExtensions.Assets.IRemoteAssetsTagHandler):
// the readiness of a tag's remote assets as something to subscribe to (the subscriber is called once they are ready).
namespace BRITEVEX.RemoteResourcesExtensions.Assets
{
    public interface IRemoteAssetsTagHandler
    {
        IRemoteAssetsTag WithTag(string tag);
    }
}
