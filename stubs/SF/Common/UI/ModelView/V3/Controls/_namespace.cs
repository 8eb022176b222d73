// Stand-in for the framework's namespace SF.Common.UI.ModelView.V3.Controls, which the player profile's views import; no type of it is used there.
namespace SF.Common.UI.ModelView.V3.Controls
{
}
