/*
 * Opens the clan challenges arena as a child controller and reports how it ended. Execute first
 * waits for the clan_lobby_popup remote assets and checks that the calling controller is still
 * alive. It then creates a ClanChallengesArenaController with the challenge id and impression
 * stream, and awaits its result under the caller's view context and stop token. ExecuteSimple runs
 * Execute and reduces the outcome to the ids of collected mid rewards plus the close action.
 */
using System.Linq;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.Arena.Challenges.Arena.Controller;
using BRITEVEX.ClansChallenges.API.Public.Command;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Clans.Arena.Challenges.Arena.Command
{
    public class OpenClanChallengesArenaCommand : IOpenClanChallengesArenaCommand, IOpenClanChallengesArenaSimpleCommand
    {
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IControllerFactory _controllerFactory;

        /// <summary>
        /// This is an expression-bodied property, so GetLogger is called on every access rather
        /// than once.
        /// </summary>
        private Logger Log => LogManager.Default.GetLogger(nameof(OpenClanChallengesArenaCommand));

        public OpenClanChallengesArenaCommand(
            IRemoteAssetsHandler assetsHandler, 
            IOverlayFactory overlayFactory,
            IControllerFactory controllerFactory)
        {
            _assetsHandler = assetsHandler;
            _overlayFactory = overlayFactory;
            _controllerFactory = controllerFactory;
        }

        public async Task<ChallengeArenaResult> Execute(
            IControllerBase baseController, string challengeId, ImpressionEventStreamModel impressionEventStreamModel)
        {
            var assetsLoaded = await _assetsHandler.RequestAndWait(
                "clan_lobby_popup", baseController.StopToken, baseController.ViewContext, _overlayFactory);
            // When the assets are not loaded, an error is logged, Empty is returned and no
            // controller is created.
            if (!assetsLoaded)
            {
                Log.Error("Clans Lobby popup assets weren't loaded");
                return ChallengeArenaResult.Empty;
            }

            // The caller may have died during the asset wait, so it is checked again before a
            // child controller is attached to it.
            if (!baseController.IsAlive())
                return ChallengeArenaResult.Empty;

            var clanChallengesArenaControllerParameters =
                new ClanChallengesArenaController.Parameters(impressionEventStreamModel, challengeId);

            var operationResult =
                await baseController.CreateAndAddController<ClanChallengesArenaController, ChallengeArenaResult>(
                    _controllerFactory,
                    _overlayFactory,
                    cf => cf.CreateEx<ClanChallengesArenaController, ClanChallengesArenaController.Parameters>(
                        clanChallengesArenaControllerParameters),
                    null,
                    null,
                    baseController.ViewContext,
                    baseController.StopToken);

            // The controller's result is used only when the operation completed; any other outcome
            // becomes Empty.
            return operationResult.IsCompleted ? operationResult.Result : ChallengeArenaResult.Empty;
        }

        public async Task<ChallengeArenaSimpleResult> ExecuteSimple(
            IControllerBase controller, string challengeId, ImpressionEventStreamModel impressionEventStreamModel)
        {
            var userSelectionResult = await Execute(controller, challengeId, impressionEventStreamModel);
            // Empty from Execute, whether caused by missing assets, a dead caller or an incomplete
            // operation, maps straight to the simple Empty result.
            if (userSelectionResult == ChallengeArenaResult.Empty)
                return ChallengeArenaSimpleResult.Empty;

            // Mid rewards marked IsCollected are kept and only their ids are returned. For
            // example, three mid rewards with the first and third collected give an array of those
            // two ids.
            var receivedRewardIds = userSelectionResult.ChallengeFullModel
                .GetMidRewards().Where(reward => reward.IsCollected).Select(reward => reward.RewardId).ToArray();

            return new ChallengeArenaSimpleResult(receivedRewardIds, userSelectionResult.CloseAction);
        }
    }
}
