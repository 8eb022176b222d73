/*
 * Asynchronous hidden object endpoints for feature, machine, round and story state, plus game
 * actions. FindItem sends an item id, an attempt count and a hint flag, and both FindItem and
 * FinishGame return a game result data object. Pause and unpause come in separate game and
 * minigame forms.
 */
using System.Threading.Tasks;
using BRITEVEX.HiddenObject.Api.Dto;

namespace BRITEVEX.HiddenObject.Api {
    public interface IHiddenObjectApi {
        Task<HiddenObjectFeatureStateDto> LoadFeatureState();
        Task<HiddenObjectMachineProgressDto> LoadMachineProgress();
        Task<HiddenObjectRoundStateDto> GetMinigameState();
        Task StartRound();
        Task<HiddenObjectStoryDto> LoadStory();
        Task<HiddenObjectStoryInfoDto> LoadStoryInfo();
        Task<HiddenObjectGameResultDto> FindItem(string itemId, int attempts, bool hintUsed);
        Task<HiddenObjectGameResultDto> FinishGame();
        Task UseHint();
        Task<HiddenObjectPauseDto> PauseGame();
        Task UseBooster();
        Task PauseMinigame();
        Task<HiddenObjectUnpauseDto> UnpauseMinigame();
    }
}
