using SF.Common.UI;

namespace BRITEVEX.Widgets.API
{
    /// <summary>
    /// "Widgets"/GetWidgetContent: a machine's widgets panel asks the features for the widgets of the kinds it shows;
    /// each feature registers its widget with the registrator.
    /// </summary>
    public class GetWidgetRequest
    {
        public GetWidgetRequest(IViewContext viewContext, IWidgetRegistrator widgetRegistrator, WidgetType[] widgetTypes, WidgetFlow widgetFlow, int machineId)
        {
            ViewContext = viewContext;
            WidgetRegistrator = widgetRegistrator;
            WidgetTypes = widgetTypes;
            WidgetFlow = widgetFlow;
            MachineId = machineId;
        }

        public IViewContext ViewContext { get; }

        public IWidgetRegistrator WidgetRegistrator { get; }

        public WidgetType[] WidgetTypes { get; }

        public WidgetFlow WidgetFlow { get; }

        public int MachineId { get; }
    }
}
