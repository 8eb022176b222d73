// Stand-in for the framework's Core.Http.HttpResponse<T> (no part declares it; 083 names it under
// Core.Http alone): a server's answer as received, or the transport failure that replaced it.
using System;
using System.Net;
using System.Runtime.ExceptionServices;

namespace Core.Http
{
    public class HttpResponse<T>
    {
        private readonly T _result;

        public HttpResponse(HttpRequest request)
        {
            Request = request;
        }

        /// <summary>No answer came: the exception says why, and there is no status code.</summary>
        public HttpResponse(HttpRequest request, Exception exception) : this(request)
        {
            Exception = exception;
        }

        public HttpResponse(HttpRequest request, HttpStatusCode statusCode, ResponseHeaders headers, T result, long responseTime)
            : this(request)
        {
            StatusCode = statusCode;
            Headers = headers;
            _result = result;
            ResponseTime = responseTime;
        }

        public HttpRequest Request { get; }

        public HttpStatusCode? StatusCode { get; }

        public ResponseHeaders Headers { get; } = new ResponseHeaders();

        public Exception Exception { get; }

        /// <summary>Milliseconds from sending the request to reading the whole answer.</summary>
        public long ResponseTime { get; }

        /// <summary>Throws the transport failure, if any; an error status is still an answer.</summary>
        public void EnsureSuccess()
        {
            if (Exception != null)
            {
                ExceptionDispatchInfo.Capture(Exception).Throw();
            }
        }

        public T GetResult()
        {
            EnsureSuccess();
            return _result;
        }

        public T GetResultSafe()
        {
            return _result;
        }

        public override string ToString()
        {
            return $"{Request?.Method} {Request?.Uri} -> {(StatusCode.HasValue ? ((int)StatusCode).ToString() : Exception?.Message)} ({ResponseTime} ms)";
        }
    }
}
