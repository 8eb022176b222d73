// Stand-in for the framework's namespace SF.Common.UI.Windows: 092 names it; nothing it uses from it is in the build.
namespace SF.Common.UI.Windows
{
}
