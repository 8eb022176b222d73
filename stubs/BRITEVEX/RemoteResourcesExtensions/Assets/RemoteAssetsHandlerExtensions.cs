// Stand-in for the framework's extensions of the remote assets handler (RemoteAssetsHandlerExtensions): 125/Pachinko's
// startup commands import it statically and call only the handler's own members; declared so that the using lines compile.
namespace BRITEVEX.RemoteResourcesExtensions.Assets
{
    public static class RemoteAssetsHandlerExtensions
    {
    }
}
