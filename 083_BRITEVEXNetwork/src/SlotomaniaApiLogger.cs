/*
 * Implements the API logger by forwarding every callback to a DefaultApiLogger built with a fixed
 * set of field names. Executed responses get two extra steps: the response is stored in the shared
 * HttpResponseHolder, and its timing is reported through ResponseTimeLogger.
 */
using System.Collections.Generic;
using ApiCommunication.Exceptions;
using ApiCommunication.Logger;
using ApiCommunication.Network;
using Core.Http;

namespace BRITEVEX.Network
{
    public class SlotomaniaApiLogger : IApiLogger
    {
        private readonly ResponseTimeLogger _responseTimeLogger;
        /// <summary>
        /// Each instance builds its own DefaultApiLogger from this set. Names appear in both snake
        /// and camel case where both forms occur.
        /// </summary>
        private readonly IApiLogger _apiLoggerImplementation = new DefaultApiLogger(new HashSet<string>(new[]
        {
            "user_sn_id", "userSnId",
            "receiver_user_sn", "source_user_id",
            "friendsCredentials",
            "city", "firstname", "first_name", "firstName",
            "lastname", "last_name", "lastName",
            "country", "gender", "app_friends_count", "email",
            "device", "imei",
            "guid",
            "udid"
        }));

        public SlotomaniaApiLogger(ResponseTimeLogger responseTimeLogger)
        {
            _responseTimeLogger = responseTimeLogger;
        }

        public void OnStart(RpcAddress rpcAddress, object request)
        {
            _apiLoggerImplementation.OnStart(rpcAddress, request);
        }

        /// <summary>
        /// The response reaches the static holder first, before the default logger and the timing
        /// event.
        /// </summary>
        public void OnExecuted(HttpResponse<string> response)
        {
            HttpResponseHolder.HoldResponse(response);
            _apiLoggerImplementation.OnExecuted(response);
            _responseTimeLogger.LogResponse(response);
        }

        public void OnProcessed<T>(RpcAddress rpcAddress, object request, HttpResponse<string> response, UniformResponse<T> apiResponse)
        {
            _apiLoggerImplementation.OnProcessed(rpcAddress, request, response, apiResponse);
        }

        public void OnInvalidResponse(RpcAddress rpcAddress, object request, HttpResponse<string> response, InvalidResponseException ex)
        {
            _apiLoggerImplementation.OnInvalidResponse(rpcAddress, request, response, ex);
        }
    }
}
