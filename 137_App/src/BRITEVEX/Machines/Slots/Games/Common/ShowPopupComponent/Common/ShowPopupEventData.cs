// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common.ShowPopupEventData is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common
{
    public partial class ShowPopupEventData
    {
        public virtual global::System.Collections.Generic.Dictionary<string, object> PopupData { get; set; }
    }
}
