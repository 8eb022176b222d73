/*
 * Keeps the prize pool repository filled with jackpot data for QUEST_JP. It fetches the jackpot
 * info when started and again whenever the repository reports that its data expired. After a
 * successful fetch it also listens to prize pool updates pushed by the service. The fetched info
 * and every pushed update go through the same validation before being stored.
 */
using System.Threading.Tasks;
using BRITEVEX.AdventuresJackpot.PrizePools;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.CommunalJackpot.API.Service;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.AdventuresJackpot.Controller
{
    public class AdventuresJackpotPrizePoolsController: ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AdventuresJackpotPrizePoolsController));

        private readonly ICommunalJackpotService _communalJackpotService;
        private readonly IPrizePoolRepository _prizePoolRepository;

        public AdventuresJackpotPrizePoolsController(
            IPrizePoolRepository prizePoolRepository,
            ICommunalJackpotService communalJackpotService)
        {
            _prizePoolRepository = prizePoolRepository;
            _communalJackpotService = communalJackpotService;
            // This subscription is made here and is removed in OnDispose.
            _prizePoolRepository.PrizePoolDataExpired += OnPrizePoolDataExpired;
        }

        private void OnPrizePoolDataExpired()
        {
            // Fetches the whole jackpot info again rather than waiting for a pushed update; the
            // returned task is not awaited.
            InitPrizePools();
        }
        
        protected override void OnInitialize() { }

        protected override void OnStart()
        {
            // Not awaited, so errors are handled only by the catch inside InitPrizePools.
            InitPrizePools();
        }

        private async Task InitPrizePools()
        {
            try
            {
                var jackpotsInfo = await _communalJackpotService.GetJackpotInfo("QUEST_JP");
                // The controller may have been stopped or disposed during the await; then the
                // result is dropped and no subscription is added.
                if(!IsControllerAlive)
                    return;
                HandlePrizePoolsData(jackpotsInfo);
                // Because the subscription is added only after a successful fetch, pushed updates
                // are not received until a fetch succeeds.
                SubscribeOnEvents();
            }
            catch (System.Exception e)
            {
                Log.Error(LogCategory.Feature, "AdventuresJackpot: Failed to get jackpot info: " + e);
            }
        }

        private void SubscribeOnEvents()
        {
            // Removing before adding keeps a single handler, even though every expiry runs
            // InitPrizePools again.
            _communalJackpotService.PrizePoolsUpdatedAction -= HandlePrizePoolsUpdate;
            _communalJackpotService.PrizePoolsUpdatedAction += HandlePrizePoolsUpdate;
        }

        private void HandlePrizePoolsUpdate(CommunalJackpotInfoModel model)
        {
            HandlePrizePoolsData(model);
        }

        private void HandlePrizePoolsData(CommunalJackpotInfoModel jackpotsInfo)
        {
            // Both fetched and pushed models are rejected here when they are the shared Empty
            // instance or fail the validator, which leaves the repository's previous data in
            // place.
            if (jackpotsInfo == CommunalJackpotInfoModel.Empty || !AdventuresJackpotValidator.IsJackpotModelValidForAdventuresJackpot(jackpotsInfo))
            {
                Log.Error(LogCategory.Feature, "AdventuresJackpot: Received CommunalJackpotInfoModel is not acceptable for AdventuresJackpot");
                return;
            }
            _prizePoolRepository.SetJackpotInfoModel(jackpotsInfo);
        }

        protected override void OnStop() {}
        protected override void OnDispose() {
            _communalJackpotService.PrizePoolsUpdatedAction -= HandlePrizePoolsUpdate;
            _prizePoolRepository.PrizePoolDataExpired -= OnPrizePoolDataExpired;
        }
    }
}
