/*
 * New-engine bonus preloader used when no start request should be sent. The constructor sets the
 * lifetime scope that the base Init needs to fetch the game, and WithParam stores the bonus
 * parameters for chaining. The start response is an empty one created locally, and preloading
 * always goes through the game's start path.
 */
using System.Threading.Tasks;
using Autofac;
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
    public class NoRequestNewEngineBonusPreloaderStrategy : AbstractNewEngineBonusPreloaderStrategy
    {
        public delegate NoRequestNewEngineBonusPreloaderStrategy Factory(int gameId,
            BonusPreloaderContext bonusPreloaderContext, SpinResponseEx spinResponse);

        public NoRequestNewEngineBonusPreloaderStrategy(IMiniGameFactory factory,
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
            // The base Init reads MinigameScope, so the scope is set at construction rather than
            // left to callers.
            WithScope(scope);
        }

        /// <summary>
        /// Returns this, typed as the bonus base, so the factory can chain WithContext and
        /// WithGameId.
        /// </summary>
        public AbstractBonusPreloaderStrategy WithParam(int bonusId, bool isRestored, SpinResponseEx spinResponse)
        {
            BonusId = bonusId;
            IsRestored = isRestored;
            SpinResponse = spinResponse;

            return this;
        }

        /// <summary>
        /// No request is sent; an empty CommonResponse is wrapped and returned as an already
        /// completed task.
        /// </summary>
        protected override Task<MachinesRequestResult<CommonResponse>> GetStartBonusResponse()
        {
            return Task.FromResult(new MachinesRequestResult<CommonResponse>(new CommonResponse()));
        }

        /// <summary>
        /// The response is ignored, so a bonus is never preloaded through the restore path here,
        /// even when IsRestored was set.
        /// </summary>
        protected override Task GetPreloadTask(CommonResponse response)
        {
            return Game.OnStartPreload();
        }
    }
}
