using System;
using System.Runtime.ExceptionServices;
using Core.Http;

namespace ApiCommunication.Network
{
    /// <summary>
    /// The outcome of one call: the raw HTTP answer, the answer read as T, and the failure, if the call
    /// failed. A failed call may still carry what the server said (an error body).
    /// </summary>
    public class ApiResponse<T>
    {
        private readonly UniformResponse<T> _result;
        private readonly Exception _exception;

        public ApiResponse(RpcAddress rpcAddress, HttpResponse<string> httpResponse, UniformResponse<T> result)
            : this(rpcAddress, httpResponse, result, null)
        {
        }

        public ApiResponse(RpcAddress rpcAddress, HttpResponse<string> httpResponse, Exception exception)
            : this(rpcAddress, httpResponse, null, exception)
        {
        }

        internal ApiResponse(RpcAddress rpcAddress, HttpResponse<string> httpResponse, UniformResponse<T> result, Exception exception)
        {
            RpcAddress = rpcAddress;
            HttpResponse = httpResponse;
            _result = result;
            _exception = exception;
        }

        public RpcAddress RpcAddress { get; }

        public HttpResponse<string> HttpResponse { get; }

        /// <summary>
        /// Throws the call's failure: NoResponseException (with the status code, when there was one),
        /// InvalidResponseException or ApiResponseException.
        /// </summary>
        public void EnsureSuccess()
        {
            if (_exception != null)
            {
                ExceptionDispatchInfo.Capture(_exception).Throw();
            }
        }

        public UniformResponse<T> GetResult()
        {
            EnsureSuccess();
            return _result;
        }

        /// <summary>Never throws: what could be read of the answer, or default data when nothing could.</summary>
        public UniformResponse<T> GetResultSafe()
        {
            return _result ?? new UniformResponse<T>(default(T));
        }
    }
}
