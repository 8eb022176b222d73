// Stand-in for the framework's namespace SF.Common.UI.Popup.Built: 024 names it; nothing it uses from it is in the build.
namespace SF.Common.UI.Popup.Built
{
}
