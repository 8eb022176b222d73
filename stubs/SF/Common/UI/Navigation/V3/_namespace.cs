// Stand-in for the framework's namespace SF.Common.UI.Navigation.V3, which the player profile's views import; no type of it is used there.
namespace SF.Common.UI.Navigation.V3
{
}
