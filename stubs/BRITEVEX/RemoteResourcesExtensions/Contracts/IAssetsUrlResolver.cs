// Stand-in for the framework's asset address contract (BRITEVEX.RemoteResourcesExtensions.Contracts), implemented by
// 083's UriResolver: where a machine icon, a remote resource, an asset or the assets map of this device's resolution is.
namespace BRITEVEX.RemoteResourcesExtensions.Contracts
{
    public interface IAssetsUrlResolver
    {
        string ResolveIcon(int gameId);
        string ResolveResource(string resourceFile);
        string ResolveResourceV3(int resourceId, string resourceVersion);
        string ResolveResourceV3(int resourceId, string resourceVersion, string locale);
        string ResolveAssets(string resourceFile);
        string ResolveAssetsMap(string resourceFile);
        string ResolveGameAssets(string resourceFile);
        string ResolveMachineUnlockBackground(int gameId);
        string ResolveDataPath(string path);
    }
}
