// Stand-in for the framework's namespace Core.Utils.Extensions: 024 names it; nothing it uses from it is in the build.
namespace Core.Utils.Extensions
{
}
