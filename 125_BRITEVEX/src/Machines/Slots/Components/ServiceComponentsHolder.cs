/*
 * Bundles the services that slot components are built with, exposed as read-only fields, so they
 * can be passed around as one object. Beyond storing references, the constructor reads a reconnect
 * flag and a reconnect count from dynamic configuration. It initialises the
 * ConnectionLostErrorHandler with them, so constructing a holder also configures that handler.
 */
using Autofac;
using EventBus;
using Monosyne;
using SF.Common;
using SF.Common.View;
using SF.Common.Utils;
using BRITEVEX.Machines.Slots.Components.Balance;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.MAAS.Core.Migration;

namespace BRITEVEX.Machines.Slots.Components
{
    public class ServiceComponentsHolder
    {
        public readonly Game Game;
        public readonly IGameApiProvider GameApiProvider;
        public readonly BetManager BetManager;
        public readonly IExecutionStrategies ExecutionStrategies;
        public readonly MachinesExecutionStrategies MachinesExecutionStrategies;
        public readonly IIgnoreBonusGame StartBonusGameComponent;
        public readonly MachinesEventAggregator MachinesEventAggregator;
        public readonly BalanceDeltaCalculatorComponent BalanceDeltaCalculator;
        public readonly UIFactory UIFactory;
        public readonly ConnectionLostErrorHandler ConnectionLostErrorHandler;
        public readonly IEventBusService EventBusService;
        
        /// <summary>
        /// Every argument except dynamicConfig is stored in the matching field.
        /// </summary>
        public ServiceComponentsHolder(
            Game game,
            IGameApiProvider gameApiProvider,
            BetManager betManager,
            IExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies,
            IIgnoreBonusGame startBonusGameComponent,
            MachinesEventAggregator machinesEventAggregator,
            BalanceDeltaCalculatorComponent balanceDeltaCalculator,
            UIFactory uiFactory,
            ConnectionLostErrorHandler connectionLostErrorHandler,
            DynamicConfig.IDynamicConfig dynamicConfig,
            IEventBusService eventBusService
            )
        {
            Game = game;
            GameApiProvider = gameApiProvider;
            BetManager = betManager;
            ExecutionStrategies = executionStrategies;
            MachinesExecutionStrategies = machinesExecutionStrategies;
            StartBonusGameComponent = startBonusGameComponent;
            MachinesEventAggregator = machinesEventAggregator;
            BalanceDeltaCalculator = balanceDeltaCalculator;
            UIFactory = uiFactory;
            ConnectionLostErrorHandler = connectionLostErrorHandler;
            // Both settings are read once here and passed only to ConnectionLostErrorHandler.Init.
            // The dynamic config object is not stored, so later config changes do not reach the
            // handler through this holder.
            bool reconnectOnError = dynamicConfig.Get<bool>("machines_requests:reconnect_flow_enabled");
            int maxReconnectsInRow = dynamicConfig.Get<int>("machines_requests:max_reconnects_in_row");
            ConnectionLostErrorHandler.Init(reconnectOnError, maxReconnectsInRow);
            EventBusService = eventBusService;
        }
    }
}
