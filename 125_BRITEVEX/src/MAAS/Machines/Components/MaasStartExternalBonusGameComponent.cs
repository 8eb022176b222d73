/*
 * When an external bonus game ends, this asks the MAAS proxy for the next pipe and only then runs
 * the base finish handling. The call is wrapped in the retry-if-no-internet strategy, which shows
 * a popup, gets the view context and honours the stop token. The base step is skipped if the
 * controller is no longer alive.
 */
using System.Threading.Tasks;
using Core.Utils;
using SF.Common.Utils;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BonusGame;
using BRITEVEX.Machines.Slots.Games.Common.AnimationPlayer;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;

namespace BRITEVEX.MAAS.Machines.Components
{
    public class MaasStartExternalBonusGameComponent : StartExternalBonusGameComponent
    {
        private readonly MaasProxy _maasProxy;
        private IExecutionStrategies _executionStrategies;

        public MaasStartExternalBonusGameComponent(IExecutionStrategies executionStrategies, MachinesEventAggregator eventAggregator,
            AnimationPlayerComponent animationPlayerHolder, BonusGameStorageComponent bonusGameStorageComponent,
            IManageableFeatureProvider manageableFeatureProvider, MaasProxy maasProxy)
            : base(eventAggregator, animationPlayerHolder, bonusGameStorageComponent, manageableFeatureProvider)
        {
            _maasProxy = maasProxy;
            _executionStrategies = executionStrategies;
        }

        protected override async Task OnBonusGameFinished()
        {
            await Exec.AsyncBlock(() => _maasProxy.NextPipeAfterExternalGame())
                .With(func => _executionStrategies.RetryIfNoInternetWithPopup(func, ViewContext, StopToken))
                .Build();

            // The awaited request and its retries can outlast the controller, so the base handling
            // runs only if it still exists.
            if (!IsControllerAlive)
            {
                return;
            }

            await base.OnBonusGameFinished();
        }
    }
}
