/*
 * Request command that loads machines of a given type only when the repository holds none of that
 * type yet. Retry and timeout settings come from the command parameters. The machines service
 * performs the fetch and updates the repository.
 */
namespace BRITEVEX.Games.Commands.UpdateMachines {
using API.Games;
using API.Service;
using Contracts;
using EventBusExtensions.RequestCommands;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Events.Data;
using API.Model;

/// <summary>
/// Command reall machines update process
/// </summary>
public class UpdateMachinesEventBusCommand : IEventBusRequestCommand<UpdateMachinesByTypeCommandParams, UnitSerializable>
{
    /// <summary>
    /// ctor
    /// </summary>
    /// <param name="machinesService"></param>
    /// <param name="gamesRepository"></param>
    public UpdateMachinesEventBusCommand(IMachinesService machinesService, IGamesProvider gamesRepository)
    {
        _machinesService = machinesService;
        _gamesRepository = gamesRepository;
    }

    #region Override members

    /// <summary>
    /// Command process method
    /// </summary>
    /// <param name="param"></param>
    /// <param name="cancellationTokenSource"></param>
    /// <returns></returns>
    public async Task<UnitSerializable> Execute(UpdateMachinesByTypeCommandParams param, CancellationTokenSource cancellationTokenSource)
    {
        // Once any machine of this type is loaded, the command does nothing. It never forces a
        // refresh.
        var machines = _gamesRepository.GamesRepository.GetGameModelsByType(param.MachineType);
        if (!machines.Any())
        {
            // A TimeoutSeconds of zero or less keeps the address's default timeout, because the
            // API applies a timeout only when the value is positive.
            var commandParams = new UpdateMachinesParams(param.WithRetry, param.TimeoutSeconds);
            
            // If the fetch fails in a way the strategy treats as recoverable, the service leaves
            // the repository unchanged.
            await _machinesService.UpdateMachines(param.MachineType, _gamesRepository.GamesRepository, commandParams);
        }
        
        // The same result is returned whether or not an update took place.
        return UnitSerializable.Nothing;
    }

    #endregion

    #region Member variables

    /// <summary>
    /// Machines update service
    /// </summary>
    readonly IMachinesService _machinesService;
    
    /// <summary>
    /// Games repository
    /// </summary>
    readonly IGamesProvider _gamesRepository;

    #endregion
}
}
