// Stand-in for the framework's namespace BRITEVEX.Client.Core.Di: 056's InAppModule imports it and uses none of its types.

namespace BRITEVEX.Client.Core.Di
{
}
