/*
 * Runs the bank collect popup whenever the bank service reports a reward id that this controller
 * has not handled yet. OnStart fetches the bank data and runs the collect flow once if allowed.
 * Only after that does it subscribe to BankModelUpdated, which repeats the same check until
 * OnStop.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using SF.Common;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Bank.Command;
using BRITEVEX.Dashes.Bank.Model;
using BRITEVEX.Dashes.Bank.Service;
using BRITEVEX.Dashes.Common;
using XLog;

namespace BRITEVEX.Dashes.Bank.Controller
{
    public class DashesBankLifeCycleController : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(DashesBankLifeCycleController));
        
        private readonly IDashesBankService _bankService;
        private readonly ICommandFactory _commandFactory;
        /// <summary>
        /// Reward ids already sent to the collect command; each id runs the flow at most once per
        /// controller instance.
        /// </summary>
        private readonly List<string> _processedRewards = new List<string>();
        
        public DashesBankLifeCycleController(IDashesBankService bankService,
            ICommandFactory commandFactory)
        {
            _bankService = bankService;
            _commandFactory = commandFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // DashesPopupResult.Nothing is supplied for the case where no collect runs.
            Observable.FromAsync(() => _bankService.GetData(StopToken))
                .ThenIf(BankCanBeCollected, RunCollectFlow, DashesPopupResult.Nothing, StopToken)
                .Then(SubscribeOnUpdates, StopToken);
        }

        private bool BankCanBeCollected()
        {
            // A null or empty reward id means there is nothing to collect.
            bool isRewardAvailable = !_bankService.DashesBankModel.RewardId.IsNullOrEmpty();
            bool isAlreadyProcessed = _processedRewards.Contains(_bankService.DashesBankModel.RewardId);
            
            Log.Info($"Checking if bank can be collected IsRewardAvailable {isRewardAvailable} IsAlreadyProcessed {isAlreadyProcessed}");
            return isRewardAvailable && !isAlreadyProcessed;
        }

        private Task<DashesPopupResult> RunCollectFlow()
        {
            var rewardId = _bankService.DashesBankModel.RewardId;
            // The id is recorded before the popup runs. An update that arrives with the same id,
            // say "A", while the popup is open finds "A" already processed and does not open a
            // second popup.
            _processedRewards.Add(rewardId);
            Log.Info("RunCollectFlow Added reward to processed reward " + rewardId);
            return _commandFactory.Get<DashesBankCollectCommand>().Execute(this, rewardId);
        }

        private void SubscribeOnUpdates()
        {
            _bankService.BankModelUpdated += OnBankUpdated;
        }

        private async void OnBankUpdated()
        {
            if (BankCanBeCollected())
            {
                await RunCollectFlow();
            }
        }

        protected override void OnStop()
        {
            _bankService.BankModelUpdated -= OnBankUpdated;
        }

        protected override void OnDispose()
        {
        }
    }
}
