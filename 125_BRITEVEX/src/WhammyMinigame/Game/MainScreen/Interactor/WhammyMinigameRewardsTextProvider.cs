/*
 * Preloads texts for reward SKUs through the SKU text provider, then joins the texts of one
 * reward's SKUs with " + ".
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.TextProvider;
using BRITEVEX.WhammyMinigame.Game.Service.Model;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.Interactor
{
    public class WhammyMinigameRewardsTextProvider : IWhammyMinigameRewardsTextProvider
    {
        private readonly ISkuTextProvider _textProvider;

        public WhammyMinigameRewardsTextProvider(ISkuTextProvider textProvider)
        {
            _textProvider = textProvider;
        }

        public Task Setup(SkuModel[] models, CancellationToken token) => _textProvider.Setup(models, null, token);

        public string GetText(WhammyMinigameRewardsModel rewards)
        {
            // For example, two SKUs with texts "A" and "B" give "A + B", and an empty SKU list
            // gives an empty string.
            var texts = rewards.SkuModels.Select(sku => _textProvider.GetText(sku)).ToArray();
            return string.Join(" + ", texts);
        }
    }
}
