/*
 * Advances the StampCardsFreeStamps tutorial step, the same tutorial key that the need-reward
 * check queries, and returns the result from the service.
 */
using System.Threading.Tasks;
using BRITEVEX.Tutorial.Api.Api;

namespace BRITEVEX.StampCards.Command
{
    public class StampCardFreeStampsRewardCommand
    {
        private readonly ITutorialServiceProxy _tutorialService;

        public StampCardFreeStampsRewardCommand(ITutorialServiceProxy tutorialService)
        {
            _tutorialService = tutorialService;
        }

        public Task<bool> Execute()
        {
            return _tutorialService.ProcessStep("StampCardsFreeStamps");
        }
    }
}
