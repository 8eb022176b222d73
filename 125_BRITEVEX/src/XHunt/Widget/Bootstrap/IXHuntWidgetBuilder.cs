using SF.Common.UI;
using SM.Viper;

namespace BRITEVEX.XHunt.Widget.Bootstrap
{
public interface IXHuntWidgetBuilder
{
/// <summary>
/// Builds the widget presentation inside the given view context.
/// </summary>
PresentationRoot Build(IViewContext viewContext);
}
}
