/*
 * Deserialized server reply: the widget list and a forced feature id.
 */
namespace BRITEVEX.Widgets.Model.Dto
{
    public class WidgetsResponseDto
    {
#pragma warning disable 649
        public WidgetDto[] widgetsList;
        public int forcedFeatureId;
#pragma warning restore 649
    }
}
