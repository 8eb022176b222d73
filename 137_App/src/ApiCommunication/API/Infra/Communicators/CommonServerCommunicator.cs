using System;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;

namespace ApiCommunication.API.Infra.Communicators
{
    /// <summary>
    /// A service whose address was read from the configuration (083's ServerCommunicatorBuilder makes
    /// one per kind): its answers are the data itself, and it sends no error envelope.
    /// </summary>
    public class CommonServerCommunicator : IServerCommunicator
    {
        public CommonServerCommunicator(string baseUrl)
        {
            BaseUrl = baseUrl;
        }

        public virtual bool SupportsErrorResponse => false;

        public virtual string Name => GetType().Name;

        public string BaseUrl { get; }

        public virtual UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
        {
            return new UniformResponse<T>((T)responseDataDelegate(typeof(T)));
        }

        public virtual UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate)
        {
            throw new InvalidOperationException($"{Name} sends no error responses to read (SupportsErrorResponse is false)");
        }

        public override string ToString() => $"{Name}({BaseUrl})";
    }

    public class SimpleServerCommunicator : CommonServerCommunicator
    {
        public SimpleServerCommunicator(string baseUrl) : base(baseUrl)
        {
        }
    }

    public class MainServerCommunicator : CommonServerCommunicator
    {
        public MainServerCommunicator(string baseUrl) : base(baseUrl)
        {
        }
    }

    public class ClientApiServerCommunicator : CommonServerCommunicator
    {
        public ClientApiServerCommunicator(string baseUrl) : base(baseUrl)
        {
        }
    }

    public class CouponServerCommunicator : CommonServerCommunicator
    {
        public CouponServerCommunicator(string baseUrl) : base(baseUrl)
        {
        }
    }

    /// <summary>
    /// A versioned (v2) REST service (123's clans): an answer is the data itself; an error status comes with the
    /// service's error body, {code, message, incidentId}, whose code the answer carries, with the body read as the
    /// asked type for callers that read it as data (the clans' join).
    /// </summary>
    public class VersionedServerCommunicator : CommonServerCommunicator
    {
        public VersionedServerCommunicator(string baseUrl) : base(baseUrl)
        {
        }

        public override bool SupportsErrorResponse => true;

        public override UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate)
        {
            var error = (ErrorBody)responseDataDelegate(typeof(ErrorBody));
            if (error == null || !long.TryParse(error.code, out var code) || code == 0)
            {
                throw new InvalidResponseException("The error answer gives no error code");
            }
            return new UniformResponse<T>((T)responseDataDelegate(typeof(T)), code, error.message);
        }

        private class ErrorBody
        {
            public string code;
            public string message;
        }
    }
}
