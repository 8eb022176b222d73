// Stand-in written from the program's callers: namespace BRITEVEX.Shared.Unity.Scripts.UI.CoinFly is used here but not held by this program.

namespace BRITEVEX.Shared.Unity.Scripts.UI.CoinFly
{
}
