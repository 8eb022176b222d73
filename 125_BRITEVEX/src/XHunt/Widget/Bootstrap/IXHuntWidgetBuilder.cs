/*
 * Builds the widget presentation root for a view context.
 */
using SF.Common.UI;
using BRITEVEX.Viper;

namespace BRITEVEX.XHunt.Widget.Bootstrap
{
public interface IXHuntWidgetBuilder
{
PresentationRoot Build(IViewContext viewContext);
}
}
