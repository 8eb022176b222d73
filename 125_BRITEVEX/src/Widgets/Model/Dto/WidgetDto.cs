/*
 * Deserialized server entry for one widget, giving its id and priority.
 */
namespace BRITEVEX.Widgets.Model.Dto
{
    public class WidgetDto
    {
#pragma warning disable 649
        public int priority;
        public int id;
#pragma warning restore 649
    }
}
