/*
 * Booster bonus service contract covering pricing, purchase with internal or second currency, a
 * gem check, and the preview and play calls of a bonus game.
 */
namespace BRITEVEX.BoosterBonusEpisodes2.Services
{
    using System.Threading.Tasks;
    using global::BonusGame.Api.Model.Dto.V1;
    using SF.Common.Controllers.Infra;
    using BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer.Models;
    using BRITEVEX.Payments.API;
    using BRITEVEX.Payments.API.Model;

    public interface IBoosterBonusEpisodes2Service
    {
        Task<double> CalculatePriceAsync();

        Task<bool> PurchaseInternalAsync(Episodes2BoosterType boosterType);

        Task<SecondCurrencySpendingResultType> BuyWithSecondCurrency(IControllerBase controller, double cost, Episodes2BoosterType boosterType);

        bool DoesUserNeedMoreGems(double neededGems);

        /// <summary>
        /// retry is optional and defaults to true, here and in PlayBonusGame.
        /// </summary>
        Task<BonusGameApiPreviewDto> GetGamePreview(string gameUid, bool retry = true);

        Task<BonusGameApiPlayDto> PlayBonusGame(string gameUid, int pickedItemId, bool retry = true);
    }
}
