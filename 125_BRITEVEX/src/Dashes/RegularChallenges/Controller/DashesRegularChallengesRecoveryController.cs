/*
 * Restores regular challenges when the controller starts. It loads the storage, then collects each
 * uncollected challenge in turn through DashesRegularChallengeCollectCommand while the controller
 * is alive. It starts a new challenge directly only when there was nothing to collect, since the
 * collect command itself refreshes and starts the next challenge.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.RegularChallenges.Api.Challenges.Model;
using BRITEVEX.Dashes.RegularChallenges.Command;
using BRITEVEX.Dashes.RegularChallenges.Service;

namespace BRITEVEX.Dashes.RegularChallenges.Controller
{
    public class DashesRegularChallengesRecoveryController : ControllerBase
    {
        private readonly IDashesRegularChallengesService _service;
        private readonly ICommandFactory _commandFactory;

        public DashesRegularChallengesRecoveryController(IDashesRegularChallengesService service, ICommandFactory commandFactory)
        {
            _service = service;
            _commandFactory = commandFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            await Observable
                .FromAsync(GetStorageState)
                .Then(TryRestore, StopToken);
        }

        private Task<DashesRegularChallengesStorage> GetStorageState()
        {
            return _service.GetStorage(StopToken);
        }

        private async Task<Unit> TryRestore(DashesRegularChallengesStorage storage)
        {
            // The storage passed in is not used; the uncollected list comes from the service, and
            // TryStart reuses this same array, so its length is the count before collecting.
            var challenges = _service.ChallengesStorage.UncollectedChallenges;

            await TryCollect(challenges)
                .ThenAsync(() => TryStart(challenges), StopToken);
            return Unit.Nothing;
        }
        
        private async Task TryStart(DashesRegularChallengeModel[] challenges)
        {
            if (challenges.Length == 0)
            {
                await _commandFactory.Get<DashesRegularChallengesStartCommand>().Execute();
            }
        }
        
        private async Task TryCollect(DashesRegularChallengeModel[] uncollectedChallenges)
        {
            foreach (var c in uncollectedChallenges)
            {
                // Leaves the remaining challenges uncollected once the controller is no longer
                // alive; each collect is awaited before the next begins.
                if(!IsControllerAlive)
                    break;
                await _commandFactory.Get<DashesRegularChallengeCollectCommand>().Execute(this, c);
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
