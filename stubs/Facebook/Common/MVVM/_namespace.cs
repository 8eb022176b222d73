// Stand-in for the framework's namespace Facebook.Common.MVVM: 060 names it; nothing it uses from it is in the build.
namespace Facebook.Common.MVVM
{
}
