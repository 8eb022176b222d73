/*
 * Ends the popup with a result and whether it closed in the finish state.
 */
namespace BRITEVEX.LevelMap.MapPopup.Contract
{
    public interface ILevelMapPopupCompleter {
        void Complete(LevelMapPopupResult result, bool isFinishState);
    }
}
