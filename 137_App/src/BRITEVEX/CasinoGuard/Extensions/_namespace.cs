// The CasinoGuard.Extensions namespace, which 125/CasinoGuard's widget monitor imports; no type of it is used in the build.
namespace BRITEVEX.CasinoGuard.Extensions
{
}
