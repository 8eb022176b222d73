using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.WhammyMinigame.Game.Service.Model;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.Interactor
{
    /// <summary>
    /// Provides rewards texts for reward screen.
    /// </summary>
    public interface IWhammyMinigameRewardsTextProvider
    {
        /// <summary>
        /// Setups provider.
        /// </summary>
        /// <returns>Setup task.</returns>
        /// <param name="models">Models.</param>
        /// <param name="token">Token.</param>
        Task Setup(SkuModel[] models, CancellationToken token);

        /// <summary>
        /// Gets the text for  given reward.
        /// </summary>
        /// <returns>The text for  given reward.</returns>
        /// <param name="rewards">Reward.</param>
        string GetText(WhammyMinigameRewardsModel rewards);
    }
}
