/*
 * Service over the hidden object operations that returns models where the endpoints return data
 * objects. Calls without a payload, such as StartRound, UseHint, UseBooster and PauseMinigame,
 * return a success bool instead.
 */
using System.Threading.Tasks;
using BRITEVEX.HiddenObject.Model;

namespace BRITEVEX.HiddenObject.Service {
    public interface IHiddenObjectService {
        Task<IHiddenObjectFeatureModel> GetFeatureModel();
        Task<HiddenObjectMachineProgressModel> GetMachineProgress();
        Task<bool> RefreshStoryModel();
        /// <summary>
        /// forceUpdate defaults to false.
        /// </summary>
        Task<HiddenObjectRoundModel> GetRoundModel(bool forceUpdate = false);
        Task<bool> StartRound();
        /// <summary>
        /// Takes the same item id, attempt count and hint flag as the endpoint and returns a result
        /// that can apply itself to the round model.
        /// </summary>
        Task<IHiddenObjectItemFoundResult> AcknowledgeItemFound(string id, int attempts, bool hintUsed);
        Task<IHiddenObjectGameFinishResult> FinishGame();
        Task<bool> UseHint();
        Task<HiddenObjectStoryInfoModel> GetStoryInfo();
        Task<HiddenObjectPauseModel> PauseGame();
        Task<bool> UseBooster();
        Task<bool> PauseMinigame();
        Task<HiddenObjectUnpauseModel> UnpauseMinigame();
    }
}
