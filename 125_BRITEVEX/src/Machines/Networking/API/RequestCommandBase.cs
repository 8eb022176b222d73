/*
 * Base holding the three dependencies shared by request commands: the game API, the general
 * execution strategies and the machine-specific ones. The protected constructor assigns them once,
 * and subclasses read the readonly fields to layer retry and error handling around a call.
 */
namespace BRITEVEX.Machines.Networking.API
{
    using SF.Common.UI;
    using SF.Common.Utils;
    using Common;
    using Model;
    using SF.Common.Model.Game;
    using Core;
    using SF.Common.Model;
    using Utils;

    public class RequestCommandBase
    {
        protected readonly IGameApi GameApi;
        protected readonly IExecutionStrategies ExecutionStrategies;
        protected readonly MachinesExecutionStrategies MachinesExecutionStrategies;

        protected RequestCommandBase(IGameApi gameApi, IExecutionStrategies executionStrategies, MachinesExecutionStrategies machinesExecutionStrategies)
        {
            GameApi = gameApi;
            ExecutionStrategies = executionStrategies;
            MachinesExecutionStrategies = machinesExecutionStrategies;
        }
    }
}
