// Stand-in for the framework's request conveyor shortcut (ApiCommunication.API.Infra.Conveyor): a request made with
// the default execution params (sent once, with the session) and sent as a form.
using System;
using System.Threading.Tasks;
using ApiCommunication.Network;

namespace ApiCommunication.API.Infra.Conveyor
{
    public static class RequestConveyorExtensions
    {
        public static Task<T> MakeRequest<T>(this IRequestConveyor conveyor, RpcAddress rpcAddress, Func<object> requestDtoFactory)
            where T : class
        {
            return conveyor.MakeRequest<T>(rpcAddress, requestDtoFactory, default(RequestExecutionParams));
        }
    }
}
