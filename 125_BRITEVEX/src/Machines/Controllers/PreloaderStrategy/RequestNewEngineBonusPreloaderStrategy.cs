/*
 * New-engine bonus preloader that sends a real start request. The constructor sets the lifetime
 * scope, and Init fetches the game and then starts the request. BuildResult awaits that task as
 * the start response, and the response state decides whether the game runs its start preload or
 * its restore preload.
 */
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Networking.API;
using BRITEVEX.Machines.Networking.Common;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.ResourceSystem;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.Slots.MachineButtonControllerService;

namespace BRITEVEX.Machines.Controllers.PreloaderStrategy
{
    public class RequestNewEngineBonusPreloaderStrategy : AbstractNewEngineBonusPreloaderStrategy
    {
        public delegate RequestNewEngineBonusPreloaderStrategy Factory(int gameId,
            BonusPreloaderContext bonusPreloaderContext, SpinResponseEx spinResponse);

        public RequestNewEngineBonusPreloaderStrategy(IMiniGameFactory factory,
                                                      IExecutionStrategies executionStrategies,
                                                      MachinesExecutionStrategies machinesExecutionStrategies,
                                                      MachinesResourceFactory resourceFactory,
                                                      MachinesSceneFactory sceneFactory,
                                                      ILifetimeScope scope,
                                                      IGameApi gameApi)
            : base(
                factory,
                executionStrategies,
                machinesExecutionStrategies,
                resourceFactory,
                sceneFactory,
                gameApi)
        {
            // The base Init reads MinigameScope, so the scope is set here at construction.
            WithScope(scope);
        }

        public override void Init(IViewContext viewContext, CancellationToken stopToken)
        {
            // The game is created and given its scene factory before the request starts.
            base.Init(viewContext, stopToken);
            
            StartRequestTask(viewContext, stopToken);
        }

        protected override Task<MachinesRequestResult<CommonResponse>> GetStartBonusResponse()
        {
            // BuildResult awaits this task, which is the one started in Init, so Init must run
            // first.
            return StartBonusRequestTask;
        }

        protected override Task GetPreloadTask(CommonResponse response)
        {
            // A Restored state runs the restore preload; every other state runs the start preload.
            if (response.GetState() != BonusState.Restored)
            {
                return Game.OnStartPreload();
            }
            else
            {
                return Game.OnRestorePreload();
            }
        }
    }
}
