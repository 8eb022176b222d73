// Stand-in for the framework's namespace SF.Common.UI.V3.Scroll, which the player profile's views import; no type of it is used there.
namespace SF.Common.UI.V3.Scroll
{
}
