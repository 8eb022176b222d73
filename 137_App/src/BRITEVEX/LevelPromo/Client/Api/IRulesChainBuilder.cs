// Stand-in written from the program's callers: BRITEVEX.LevelPromo.Client.Api.IRulesChainBuilder is used here but not held by this program.

namespace BRITEVEX.LevelPromo.Client.Api
{
    public partial interface IRulesChainBuilder
    {
    }
}
