/*
 * Failed item-found outcome that completes the round model's end-model wait with null.
 */
namespace BRITEVEX.HiddenObject.Model
{
    public class HiddenObjectUnsuccessfullItemFoundResult : 
        IHiddenObjectItemFoundResult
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
