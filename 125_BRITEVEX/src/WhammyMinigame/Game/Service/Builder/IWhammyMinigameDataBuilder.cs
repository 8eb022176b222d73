using BonusGame.Api.Model.Dto.V1;
using BRITEVEX.WhammyMinigame.Game.Service.Model;

namespace BRITEVEX.WhammyMinigame.Game.Service.Builder
{
    /// <summary>
    /// Builder for minigame service.
    /// </summary>
    public interface IWhammyMinigameDataBuilder
    {
        /// <summary>
        /// Builds the items model.
        /// </summary>
        /// <returns>The items model.</returns>
        /// <param name="dto">Dto.</param>
        WhammyMinigameItemsModel BuildItemsModel(BonusGameApiPreviewDto dto);

        /// <summary>
        /// Builds the play model.
        /// </summary>
        /// <returns>The play model.</returns>
        /// <param name="dto">Dto.</param>
        WhammyMinigamePlayModel BuildPlayModel(BonusGameApiPlayDto dto);
    }
}
