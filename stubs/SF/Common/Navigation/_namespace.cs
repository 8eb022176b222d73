// Stand-in for the framework's namespace SF.Common.Navigation: 060 names it; nothing it uses from it is in the build.
namespace SF.Common.Navigation
{
}
