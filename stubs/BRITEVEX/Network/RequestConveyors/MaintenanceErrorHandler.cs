// Stand-in for the framework's maintenance step of the request conveyor (BRITEVEX.Network.RequestConveyors, beside its
// MaintenanceErrorHandlerWaiter): a call that reads the server's error answers itself (RpcAddress
// ExpectNonSuccessStatusCode, e.g. the sign-in calls) and is answered with the maintenance status
// (ServerErrorRegistry.MaintenanceErrorCode) fails with ApiResponseException under that code, which the login maps to
// its maintenance wait and retry. Other answers pass unchanged.
using System;
using System.Threading.Tasks;
using ApiCommunication.API.Infra.Conveyor;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Core.Http;
using SF.Common.Utils;

namespace BRITEVEX.Network.RequestConveyors
{
    public class MaintenanceErrorHandler : IRequestConveyorStep
    {
        public async Task<ApiResponse<T>> Process<T>(Func<Task<ApiResponse<T>>> func, RequestExecutionParams reqParams)
        {
            var response = await func();
            var status = (int?)response?.HttpResponse?.StatusCode;
            if (status == null || !ServerErrorRegistry.IsMaintenanceError(status.Value) || response.RpcAddress?.ExpectNonSuccessStatusCode != true)
                return response;
            var error = new ApiResponseException(ServerErrorRegistry.MaintenanceErrorCode, $"The server is in maintenance ({response.RpcAddress}).");
            return new ApiResponse<T>(response.RpcAddress, new HttpResponse<string>(response.HttpResponse.Request, error), error);
        }
    }

    public class MaintenanceErrorHandlerModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<MaintenanceErrorHandler>().As<IRequestConveyorStep>().SingleInstance();
        }
    }
}
