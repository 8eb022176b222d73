/*
 * Game finish result that reports success and applies itself to a round model.
 */
namespace BRITEVEX.HiddenObject.Model {
    public interface IHiddenObjectGameFinishResult {
        bool IsSuccessfull();

        void ApplyToModel(HiddenObjectRoundModel model);
    }
}
