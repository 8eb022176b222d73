// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.ShowPopupEventData is used here but not held by this program:
// a show-popup event's info carrying the popup's data by name.

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common
{
    public partial class ShowPopupEventData : global::BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Contracts.IShowPopupEventInfo
    {
        public virtual global::System.Collections.Generic.Dictionary<string, object> PopupData { get; set; }
    }
}
