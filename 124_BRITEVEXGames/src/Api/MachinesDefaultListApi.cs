/*
 * Wraps another machines API and adds a fallback for the lobby list. GetMachines awaits the
 * wrapped call. If that call throws, it logs the error. Then, if the lobby type was asked for and
 * the user's level falls inside the configured range, it loads a default machine list from a
 * static file. In every other case the original exception is rethrown. Requests by several types
 * go straight to the wrapped API with no fallback.
 */
namespace BRITEVEX.Games.Api
{
    using System;
    using System.Threading.Tasks;
    using ApiCommunication.API.Infra.Conveyor;
    using ApiCommunication.Network;
    using BRITEVEX.Contracts.Api;
    using BRITEVEX.Contracts.UserInfo;
    using Core.Http;
    using API.Api;
    using SF.Common.Dal.Model.UniformRequest;
    using Monosyne.Ext;
    using API.Model;
    using XLog;

    public class MachinesDefaultListApi : IMachinesApi
    {
        private readonly IMachinesApi _machinesApi;
        private readonly IUserInfoProvider _userInfoProvider;
        private readonly IRequestConveyor _requestConveyor;
        private readonly IServerCommunicatorBuilder _communicatorBuilder;
        private readonly Settings.MachinesDefaultListSettings _settings;

        public MachinesDefaultListApi(IMachinesApi machinesApi, 
            IUserInfoProvider userInfoProvider,
            IRequestConveyor requestConveyor,
            IServerCommunicatorBuilder communicatorBuilder,      
            Settings.MachinesDefaultListSettings settings)
        {
            _machinesApi = machinesApi;
            _userInfoProvider = userInfoProvider;
            _requestConveyor = requestConveyor;
            _communicatorBuilder = communicatorBuilder;
            _settings = settings;
        }
        public async Task<MachineDto[]> GetMachines(string type, UpdateMachinesParams parameters)
        {
            // The request is awaited here, so a request that fails on the way gets the fallback too.
            try
            {
                return await _machinesApi.GetMachines(type, parameters);
            }
            catch (Exception exception)
            {
                Log.Error("Failed to get list of machines for type \"" + type + "\"", exception);

                // The fallback needs both conditions. Any other type, or a level outside the
                // range, reaches the bare throw, which keeps the original stack trace.
                if (type == MachineType.Lobby && _settings.IsValidLevel(_userInfoProvider.UserLevel))
                {
                    Log.Info("Trying to get default machines list");
                    // If the default-list request also fails, its exception leaves the catch block
                    // in place of the original one.
                    return await GetDefaultMachines(parameters.WithRetry);
                }

                throw;
            }
        }

        /// <summary>
        /// Failures here reach the caller unchanged, with no default list.
        /// </summary>
        public Task<MachinesByTypesDto> GetMachinesByTypes(string[] types, UpdateMachinesParams parameters)
        {
            return _machinesApi.GetMachinesByTypes(types, parameters);
        }
        
        
        private Task<MachineDto[]> GetDefaultMachines(bool withRetry)
        {
            // The factory runs for each request, so the "rnd" field carries that request's current
            // UTC time in milliseconds.
            Func<object> parameters = () => new UniformRequest().WithField("rnd", DateTime.UtcNow.ToUnixTimeTotalMilliseconds());
            // The address comes from the configuration key, with the static-file communicator type
            // and an empty qualifier, and is marked no-cache.
            var address = new RpcAddress(_communicatorBuilder.Build("ftue_config:default_machines_list_file",
                ServerCommunicatorType.StaticFile), string.Empty).WithNoCache();
            return _requestConveyor.MakeRequest<MachineDto[]>(address, 
                parameters, new RequestExecutionParams(withRetry), null, ContentType.UrlEncoded);
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(MachinesDefaultListApi));
    }
}
