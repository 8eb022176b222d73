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

        /// <summary>The answer's field of that name read as T; a null field: the whole answer (047's double mini-game calls).</summary>
        public static async Task<T> MakeRequest<T>(this IRequestConveyor conveyor, RpcAddress rpcAddress, Func<object> requestDtoFactory,
            RequestExecutionParams reqParams, string field) where T : class
        {
            if (field == null)
                return await conveyor.MakeRequest<T>(rpcAddress, requestDtoFactory, reqParams);
            var answer = await conveyor.MakeRequest<Newtonsoft.Json.Linq.JObject>(rpcAddress, requestDtoFactory, reqParams);
            return answer?[field]?.ToObject<T>();
        }
    }
}
