// The CasinoGuard.Rewards namespace, which 125/CasinoGuard's SKU icon factories import; no type of it is used in the build.
namespace BRITEVEX.CasinoGuard.Rewards
{
}
