/*
 * Runs the popup flow for an achieved Level Map milestone and reports whether it finished
 * successfully. Execute first checks the parent controller's stop token and returns false without
 * showing anything if it is already cancelled. Otherwise the milestone's reward type picks one of
 * three child controllers, each run through the injected controller runner with the parent's view
 * context and stop token. Every path turns the popup result into true only when it equals Success.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.LevelMap.Api.Model;
using BRITEVEX.LevelMap.NewFeature;
using BRITEVEX.LevelMap.OpenMachines;
using BRITEVEX.LevelMap.SurpriseGift;
using XLog;
using static SF.Common.Logging.LogCategory;

namespace BRITEVEX.LevelMap.Commands
{
    public class LevelMapAchieveMilestoneCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LevelMapAchieveMilestoneCommand));
        private readonly IControllerRunner _controllerRunner;

        public LevelMapAchieveMilestoneCommand(IControllerRunner controllerRunner)
        {
            _controllerRunner = controllerRunner;
        }

        /// <summary>
        /// Returns true only when the chosen popup ends with Success; a parent that is already
        /// cancelled gets an already completed false task and no popup.
        /// </summary>
        public Task<bool> Execute(IControllerBase parentController, LevelMapLevelMilestoneWithRewardModel milestoneModel)
        {
            if (parentController.StopToken.IsCancellationRequested)
            {
                Log.Warn("New Feature popup showing was CANCELLED.");
                return Task.FromResult(false);
            }

            return SelectAndStartAchievingFlow(parentController, milestoneModel);
        }

        private Task<bool> SelectAndStartAchievingFlow(IControllerBase parentController, LevelMapLevelMilestoneWithRewardModel milestoneModel)
        {
            var rewardType = milestoneModel.RewardType;
            // OpenMachines and SurpriseGift have their own controllers; every other reward type,
            // including one this switch does not know, falls through to the generic new-feature
            // presentation.
            switch (rewardType)
            {
                case LevelMapRewardType.OpenMachines:
                    return StartOpenMachinesAchieving(parentController, milestoneModel);
                case LevelMapRewardType.SurpriseGift:
                    return StartSurpriseGiftAchieving(parentController, milestoneModel);
                default:
                    return StartNewFeaturePresentation(parentController, milestoneModel);
            }
        }

        private async Task<bool> StartOpenMachinesAchieving(IControllerBase parentController, LevelMapLevelMilestoneWithRewardModel milestoneModel)
        {
            // The parent's stop token is forwarded, so the runner gets the same cancellation as
            // the parent; any result other than Success counts as failure.
            var result = await _controllerRunner
                .Run<LevelMapOpenMachinesPopupController, LevelMapLevelMilestoneWithRewardModel, LevelMapMilestonePopupResult>(
                    parentController, milestoneModel, null, null,
                    parentController.ViewContext, parentController.StopToken);

            return result == LevelMapMilestonePopupResult.Success;
        }

        /// <summary>
        /// The model is taken as LevelMapLevelMilestoneModel, because that is the model type the
        /// surprise gift controller is run with.
        /// </summary>
        private async Task<bool> StartSurpriseGiftAchieving(IControllerBase parentController, LevelMapLevelMilestoneModel milestoneModel)
        {
            var result = await _controllerRunner
                .Run<LevelMapSurpriseGiftController, LevelMapLevelMilestoneModel, LevelMapMilestonePopupResult>(
                    parentController, milestoneModel, null, null,
                    parentController.ViewContext, parentController.StopToken);

            return result == LevelMapMilestonePopupResult.Success;
        }

        private async Task<bool> StartNewFeaturePresentation(IControllerBase parentController, LevelMapLevelMilestoneWithRewardModel milestoneModel)
        {
            var result = await _controllerRunner
                .Run<LevelMapNewFeatureController, LevelMapLevelMilestoneWithRewardModel, LevelMapMilestonePopupResult>(
                    parentController, milestoneModel, null, null,
                    parentController.ViewContext, parentController.StopToken);

            return result == LevelMapMilestonePopupResult.Success;
        }
    }
}
