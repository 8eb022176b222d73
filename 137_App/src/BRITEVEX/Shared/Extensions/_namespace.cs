// The BRITEVEX.Shared.Extensions namespace, which 125/PickGame imports; no type of it is used in the build.
namespace BRITEVEX.Shared.Extensions
{
}
