// Stand-in for the framework's extensions of the generic command proxy (GenericProxyExtensions): 125/Pachinko's assets
// command imports it statically and calls only the proxy's own members; declared so that the using line compiles.
namespace BRITEVEX.EventBusExtensions.Commands
{
    public static class GenericProxyExtensions
    {
    }
}
