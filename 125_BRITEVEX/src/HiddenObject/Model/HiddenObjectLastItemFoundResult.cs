/*
 * Successful item-found outcome carrying a prepared round end model. Applying it completes the
 * round model's end-model wait with that model, and a second completion throws.
 */
namespace BRITEVEX.HiddenObject.Model
{
    public class HiddenObjectLastItemFoundResult : 
        IHiddenObjectItemFoundResult
    {
        private readonly HiddenObjectRoundEndModel _roundEndModel;

        public HiddenObjectLastItemFoundResult(
            HiddenObjectRoundEndModel roundEndModel)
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
