/*
 * Decides whether the free-stamps tutorial reward applies to a card. A card with any stamps, for
 * example 2, gets false at once, while 0 or fewer asks the tutorial service about
 * StampCardsFreeStamps.
 */
using System.Threading.Tasks;
using BRITEVEX.StampCards.Model;
using BRITEVEX.Tutorial.Api.Api;

namespace BRITEVEX.StampCards.Command
{
    public class StampCardFreeStampsNeedRewardCommand
    {
        private readonly ITutorialServiceProxy _tutorialService;
        public StampCardFreeStampsNeedRewardCommand(ITutorialServiceProxy tutorialService)
        {
            _tutorialService = tutorialService;
        }

        public Task<bool> Execute(StampCardModel cardModel)
        {
            if (cardModel.CurrentStampsQuantity > 0)
            {
                return Task.FromResult(false);
            }

            return _tutorialService.HasTutorial("StampCardsFreeStamps", false);
        }
    }
}
