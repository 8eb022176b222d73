// Stand-in for the framework's namespace ContentSystem.Managers: 024 names it; nothing it uses from it is in the build.
namespace ContentSystem.Managers
{
}
