/*
 * Lifecycle controller for the machine screen. Before the base collect flow runs, it waits briefly
 * and then, if the controller is still alive, waits in order for three sync points: a spin in the
 * machine, a state update and the widget animation. The base class supplies all subscription and
 * collection logic unchanged.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.Time;
using SF.Common.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Dashes.Common.Sync;
using BRITEVEX.Dashes.SuperChallenges.Api;
using BRITEVEX.Dashes.SuperChallenges.Service;

namespace BRITEVEX.Dashes.SuperChallenges.Controller
{
    public class DashesSuperChallengesMachineLifeCycleController : DashesSuperChallengesLifeCycleController
    {
        private readonly IDelayWrapper _delayWrapper;
        private readonly IDashesSyncContextProvider _syncContextProvider;

        public DashesSuperChallengesMachineLifeCycleController(
            IDashesSuperChallengesService superChallengeService,
            ITimeChallengesServiceWrapper timeChallengesServiceWrapper,
            DashesSuperChallengesModelBuilder builder,
            ICommandFactory commandFactory,
            IDelayWrapper delayWrapper,
            IDashesSyncContextProvider syncContextProvider,
            ICountDownTimer countDown)
            : base(superChallengeService, timeChallengesServiceWrapper, builder, commandFactory, countDown)
        {
            _delayWrapper = delayWrapper;
            _syncContextProvider = syncContextProvider;
        }

        protected override Task<Unit> CollectFlow()
        {
            // The base flow starts only after the sync completes, so a collect never runs while a
            // spin, state update or widget animation is in progress.
            return Observable.FromAsync(SyncWithWidget)
                             .Then(base.CollectFlow, StopToken);
        }

        private async Task<Unit> SyncWithWidget()
        {
            //машина стартует быстрее, чем попап об окончании челленджа успевает прийти на машину. Переход на машину блокируется диалогом
            await _delayWrapper.Delay(50);

            // When the controller has already been stopped, the sync waits are skipped and the
            // chain moves on at once.
            if (IsControllerAlive)
            {
                // Each wait starts only after the previous one completes.
                await _syncContextProvider.Wait(DashesSyncType.SpinInMachine, StopToken)
                                          .Then(_ => _syncContextProvider.Wait(DashesSyncType.StateUpdate, StopToken), StopToken)
                                          .Then(_ => _syncContextProvider.Wait(DashesSyncType.WidgetAnimation, StopToken), StopToken);
            }

            return Unit.Nothing;
        }
    }
}
