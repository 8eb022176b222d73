using System;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.HiddenObject.Model
{
    /// <summary>The model the hidden-object widget shows in a machine's widgets panel: when the event ends.</summary>
    public class HiddenObjectWidgetModel : WidgetModelBase
    {
        public HiddenObjectWidgetModel(WidgetType type, DateTime endDate) : base(type)
        {
            EndDate = endDate;
        }

        public DateTime EndDate { get; }
    }
}
