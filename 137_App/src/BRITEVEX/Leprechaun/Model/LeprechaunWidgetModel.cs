using BRITEVEX.Widgets.API;

namespace BRITEVEX.Leprechaun.Model
{
    /// <summary>The model the Leprechaun's widget shows in a machine's widgets panel.</summary>
    public class LeprechaunWidgetModel : WidgetModelBase
    {
        public LeprechaunWidgetModel(WidgetType type) : base(type)
        {
        }
    }
}
