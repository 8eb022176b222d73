// Stand-in for the framework's namespace SF.Common.UI.ButtonButtonCommon, which 127's profile editor imports; no type of it is used there.
namespace SF.Common.UI.ButtonButtonCommon
{
}
