/*
 * Failed game-finish outcome that completes the round model's end-model wait with null.
 */
namespace BRITEVEX.HiddenObject.Model
{
    public class HiddenObjectGameFinishUnsuccessfullResult:
        IHiddenObjectGameFinishResult
    {
        public bool IsSuccessfull()
        {
            return false;
        }

        public void ApplyToModel(HiddenObjectRoundModel model)
        {
            model.SetRoundEndModel(null);
        }
    }
}
