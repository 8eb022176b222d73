// Stand-in written from the program's callers: BRITEVEX.Contracts.Property.BottomPanelPlaceHoldersReadyEventData is used here but not held by this program.

namespace BRITEVEX.Contracts.Property
{
    public partial class BottomPanelPlaceHoldersReadyEventData
    {
        public BottomPanelPlaceHoldersReadyEventData() { }
        public BottomPanelPlaceHoldersReadyEventData(global::SF.Common.View.ViewContext viewContext, dynamic holders) { }
    }
}
