namespace BRITEVEX.Games.Api {
using System.Collections.Generic;
using System.Threading.Tasks;
using API.Api;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Network;
using BRITEVEX.Contracts.Session;
using Core.Http;
using Core.Utils;
using SF.Common.Dal.Communicators;
using SF.Common.Dal.Model.UniformRequest;
using API.Model;
using System;

/// <summary>
/// Machines API class
/// </summary>
public class MachinesApi : IMachinesApi
{
    private readonly Dictionary<string, RpcAddress> _getMachineByTypeRpc = new Dictionary<string, RpcAddress>();

    public MachinesApi(IGameSession gameSession, IRequestConveyor requestConveyor)
    {
        _gameSession = gameSession;
        _requestConveyor = requestConveyor;
        // Builds one address per known type up front, so a type not in MachineType.All makes
        // GetMachines throw KeyNotFoundException.
        foreach (var machineType in MachineType.All)
        {
            _getMachineByTypeRpc.Add(machineType, new RpcAddress(ServerCommunicator.MachinesService, machineType));
        }
    }

    #region Override members

    /// <summary>
    /// Get machines list
    /// </summary>
    /// <param name="machinesType">Type of machines</param>
    /// <param name="parameters">Additional request parameters</param>
    /// <returns>Promise of machines list</returns>
    public Task<MachineDto[]> GetMachines(string machinesType, UpdateMachinesParams parameters)
    {
        var rpcAddress = _getMachineByTypeRpc[machinesType];
        // Only a positive timeout replaces the address's default; zero or less keeps it.
        if (parameters.TimeoutSeconds > 0)
        {
            rpcAddress = rpcAddress.WithTimeout(TimeSpan.FromSeconds(parameters.TimeoutSeconds));
        }
        
        return GetMachinesByRpc(rpcAddress, parameters.WithRetry);
    }

    /// <summary>
    /// Get machines by their types
    /// </summary>
    /// <param name="types">Types of machines</param>
    /// <param name="parameters">Additional request parameters</param>
    /// <returns>Promise of machines list</returns>
    public Task<MachinesByTypesDto> GetMachinesByTypes(string[] types, UpdateMachinesParams parameters)
    {
        // For example, types lobby and classic give "groups?groups=lobby,classic". Type names are
        // joined as they are, without URL encoding.
        var typesQualifier = $"groups?groups={string.Join(",", types)}";

        var rpcAddress = new RpcAddress(ServerCommunicator.MachinesService, typesQualifier);
        if (parameters.TimeoutSeconds > 0)
        {
            rpcAddress = rpcAddress.WithTimeout(TimeSpan.FromSeconds(parameters.TimeoutSeconds));
        }

        return GetMachinesByTypes(rpcAddress, parameters.WithRetry);
    }
    #endregion

    #region Methods
        
    /// <summary>
    /// Get machines list
    /// </summary>
    /// <param name="rpcAddress">Address to get list of machines</param>
    /// <param name="withRetry">If true, make retry on fail requests</param>
    /// <returns>Promise of machine list</returns>
    private Task<MachineDto[]> GetMachinesByRpc(RpcAddress rpcAddress, bool withRetry)
    {
        // The request body is built lazily by the delegate, so user and session ids are read when
        // the conveyor runs it and not when the address is made.
        return _requestConveyor.MakeRequest<MachineDto[]>(rpcAddress, 
                 () => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId)
                                            .WithSessionIdCamelCase(_gameSession.SessionId),
                new RequestExecutionParams(withRetry), null, ContentType.UrlEncoded);
    }
        
    /// <summary>
    /// Get machines by types
    /// </summary>
    /// <param name="rpcAddress">Address to get list of machines</param>
    /// <param name="withRetry">If true, make retry on fail requests</param>
    /// <returns>Promise of machine list</returns>
    private Task<MachinesByTypesDto> GetMachinesByTypes(RpcAddress rpcAddress, bool withRetry)
    {
        return _requestConveyor.MakeRequest<MachinesByTypesDto>(rpcAddress,
            () => new UniformRequest().WithUserIdCamelCase(_gameSession.UserId)
                .WithSessionIdCamelCase(_gameSession.SessionId),
            new RequestExecutionParams(withRetry), null, ContentType.UrlEncoded);
    }

    #endregion

    #region Member variables

    /// <summary>
    /// Game session instance
    /// </summary>
    readonly IGameSession _gameSession;

    /// <summary>
    /// Request conveyor
    /// </summary>
    readonly IRequestConveyor _requestConveyor;

    #endregion
}
}
