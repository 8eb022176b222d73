/*
 * Handles a click on a clan challenge banner by opening the challenge arena for that challenge and
 * mapping how the arena closed to a banner result. The model must be an IChallengeShortModel and
 * the controller must still be alive, or the click is reported as not handled without opening
 * anything. The banner's position travels with the impression source.
 */
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Clans.API.ClanBanner.Command;
using BRITEVEX.Clans.API.ClanBanner.Model;
using BRITEVEX.Clans.Arena.Challenges.Arena.Command;
using BRITEVEX.Clans.Arena.Challenges.ClanBanner.Model;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.InApp.API.Model;
using XLog;

namespace BRITEVEX.Clans.Arena.Challenges.ClanBanner.Command
{
    public class ChallengeBannerClickActionCommand : IClanBannerClickActionCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ChallengeBannerClickActionCommand));

        public string FeatureId => ClanChallengeBannerSettings.FeatureId;

        public ChallengeBannerClickActionCommand(IOpenClanChallengesArenaCommand openClanChallengesArenaCommand)
        {
            _openClanChallengesArenaCommand = openClanChallengesArenaCommand;
        }

        /// <summary>
        /// Both early exits return FailToHandle before any await, so nothing opens when the model
        /// type is wrong or the controller is gone.
        /// </summary>
        public async Task<ClanBannerClickActionResult> Execute(IControllerBase baseController, string clanId, IBannerModel model)
        {
            if (model is not IChallengeShortModel challengeModel)
            {
                Log.Info(LogCategory.Feature,
                    $"{nameof(ChallengeBannerClickActionCommand)}: The input model does not match the expected type.");
                return ClanBannerClickActionResult.FailToHandle;
            }

            if (!baseController.IsAlive())
            {
                return ClanBannerClickActionResult.FailToHandle;
            }

            // The source is Banner, and the banner's Position turned into a string is the extra
            // detail.
            var impressionSource = new ImpressionEventStreamModel(
                ChallengeArenaImpressionSource.Banner,
                challengeModel.Position.ToString());
            var arenaResult = await _openClanChallengesArenaCommand.Execute(
                baseController, challengeModel.ChallengeId, impressionSource);

            // Only the arena closing because the last SKU was claimed or the expiration timer
            // ended counts as Handled; any other close action, such as the user closing it, gives
            // FailToHandle.
            return arenaResult.CloseAction is ChallengeArenaCloseAction.LastSkuClaim or ChallengeArenaCloseAction.ExpirationTimerEnd 
                ? ClanBannerClickActionResult.Handled 
                : ClanBannerClickActionResult.FailToHandle;
        }

        private readonly IOpenClanChallengesArenaCommand _openClanChallengesArenaCommand;
    }
}
