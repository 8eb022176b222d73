namespace BRITEVEX.Games.Commands.UpdateMachines {
using System.Threading.Tasks;
using API.Command.UpdateMachines;
using EventBus;
using EventBus.Extensions.Commands;
using Games.API.Service;
using Core;

/// <summary>
/// Command reall machines update process
/// </summary>
[System.Obsolete("Please, use UpdateMachinesEventBusCommand instead")]
public class UpdateMachinesCommand : EventBusCommand<UpdateMachinesCommandParams>
{
    /// <summary>
    /// ctor
    /// </summary>
    /// <param name="responseWithTopic"></param>
    /// <param name="busService"></param>
    /// <param name="machinesService"></param>
    public UpdateMachinesCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IMachinesService machinesService)
        : base(responseWithTopic, busService)
    {
        _machinesService = machinesService;
    }

    #region Override members

    /// <summary>
    /// Command process method
    /// </summary>
    /// <param name="param"></param>
    /// <returns></returns>
    protected override Task ProcessCommand(UpdateMachinesCommandParams param)
    {
        // A null AdditionalParameters makes UpdateMachines default to retry on and no timeout
        // override.
        return _machinesService.UpdateMachines(param.MachineType, param.GamesRepository, param.AdditionalParameters);
    }

    #endregion

    #region Member variables

    /// <summary>
    /// Machnies update service
    /// </summary>
    private readonly IMachinesService _machinesService;

    #endregion
}
}
