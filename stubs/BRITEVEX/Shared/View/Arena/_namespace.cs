// Stand-in for the framework's namespace BRITEVEX.Shared.View.Arena: 060 names it; nothing it uses from it is in the build.
namespace BRITEVEX.Shared.View.Arena
{
}
