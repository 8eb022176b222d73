// The progress map popup's result: what the player chose (a progress item of a group, an action, or the transition on).
namespace BRITEVEX.ProgressMap.UI
{
    public class MapSelectionPopupResult
    {
        public MapSelectionPopupResult(MapSelectionType selectionType, int selectedProgressGroupId,
            string selectedProgressType = null, string selectedActionType = null)
        {
            SelectionType = selectionType;
            SelectedProgressGroupId = selectedProgressGroupId;
            SelectedProgressType = selectedProgressType;
            SelectedActionType = selectedActionType;
        }

        public MapSelectionType SelectionType { get; }

        public int SelectedProgressGroupId { get; }

        public string SelectedProgressType { get; }

        public string SelectedActionType { get; }
    }
}
