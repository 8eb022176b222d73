// Stand-in for the framework's namespace BRITEVEX.Shared.Content.Data: 060 names it; nothing it uses from it is in the build.
namespace BRITEVEX.Shared.Content.Data
{
}
