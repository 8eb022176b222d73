// Stand-in for the framework's namespace BRITEVEX.Client.Core.Unity: 056's InAppModule imports it and uses none of its types.

namespace BRITEVEX.Client.Core.Unity
{
}
