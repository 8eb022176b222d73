// Stand-in for the framework's namespace BRITEVEX.Logic.Services: 060 names it; nothing it uses from it is in the build.
namespace BRITEVEX.Logic.Services
{
}
