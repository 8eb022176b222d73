/*
 * Successful game-finish outcome carrying a prepared round end model. Applying it completes the
 * round model's end-model wait with that model, and a second completion throws.
 */
namespace BRITEVEX.HiddenObject.Model
{
    public class HiddenObjectGameFinishRegularResult:
        IHiddenObjectGameFinishResult
    {
        private readonly HiddenObjectRoundEndModel _roundEndModel;

        public HiddenObjectGameFinishRegularResult(HiddenObjectRoundEndModel roundEndModel)
        {
            _roundEndModel = roundEndModel;
        }

        public bool IsSuccessfull()
        {
            return true;
        }

        public void ApplyToModel(HiddenObjectRoundModel model)
        {
            model.SetRoundEndModel(_roundEndModel);
        }
    }
}
