// Stand-in for the framework's namespace BRITEVEX.Animation: 060 names it; nothing it uses from it is in the build.
namespace BRITEVEX.Animation
{
}
