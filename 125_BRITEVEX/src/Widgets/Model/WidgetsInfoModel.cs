/*
 * Holds the widget priorities keyed by WidgetType and the left panel the server asks to force. The
 * fields are readonly, but the dictionary they point to is not read-only.
 */
using System.Collections.Generic;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.Widgets.Model
{
    public class WidgetsInfoModel
    {
        public readonly  Dictionary<WidgetType, int> WidgetsPriorities;
        public readonly LeftPanelType ForcedPanelType;
        /// <summary>
        /// A shared sentinel for invalid data. Callers detect failure by comparing against this
        /// exact instance.
        /// </summary>
        public static readonly WidgetsInfoModel Empty = new WidgetsInfoModel(new Dictionary<WidgetType, int>(), LeftPanelType.None);

        public WidgetsInfoModel(Dictionary<WidgetType, int> widgetsPriorities, LeftPanelType forcedPanelType)
        {
            WidgetsPriorities = widgetsPriorities;
            ForcedPanelType = forcedPanelType;
        }
    }
}
