// Stand-in for the namespace SF.Common.UI.UIUtils.Replacement, which 125/XHunt's files import; no type of it is used there.
namespace SF.Common.UI.UIUtils.Replacement
{
}
