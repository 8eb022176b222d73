/*
 * Turns raw start and click responses into typed models; the click model also receives the start
 * model.
 */
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MinigameCore.Contracts
{
    public interface IMinigameDataBuilder<TStartResponse, TClickResponse, TStartModel, TClickModel>
			where TStartModel : IMiniGameStartModel
			where TClickModel : IMiniGameClickModel
	{
        TStartModel BuildStartDto(TStartResponse response);
        TClickModel BuildClickDto(TClickResponse response, TStartModel startDto);
    }
}
