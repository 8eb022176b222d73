/*
 * Successful item-found outcome whose ApplyToModel changes nothing, so no end-model wait is
 * completed.
 */
namespace BRITEVEX.HiddenObject.Model
{
    public class HiddenObjectRegularItemFoundResult :
        IHiddenObjectItemFoundResult
    {
        public bool IsSuccessfull()
        {
            return true;
        }

        public void ApplyToModel(HiddenObjectRoundModel model)
        {
        }
    }
}
