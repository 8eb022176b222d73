/*
 * Declares a minigame setup: a resource handler id, the choose mode, and a container typed by
 * preview and play DTOs.
 */
using BRITEVEX.MiniGameService.API.Model.Dto;
using BRITEVEX.MinigameCore.Contracts;

namespace OneClickMiniGame.Contracts
{
    public interface IOneClickMiniGameConfiguration
    {
        string ResourceHandlerId { get; }
        ChooseMode ChooseMode { get; }

        IMiniGameContainer<MiniGameServiceApiPreviewDto, MiniGameServiceApiPlayDto> GetMiniGameContainer();
    }
}
