/*
 * Widget model for the Trophies widget type whose click action is a URL link.
 */
namespace BRITEVEX.Trophies.Widget.Model
{
    using Widgets.API;

    public class TrophiesWidgetInfoModel : WidgetModelBase
    {
        public TrophiesWidgetInfoModel() : 
            base(WidgetType.Trophies, WidgetClickActionType.UrlLink)
        {
        }
    }
}
