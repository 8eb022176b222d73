/*
 * Builds the widget PresentationRoot from a bingo indication context.
 */
using BRITEVEX.SlotoCardsBingo.API.Context;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.Bootstrap
{
	public interface IWidgetBuilder
	{
        PresentationRoot Build(BingoIndicationContext widgetContext);
    }
}
