/*
 * Turns trophies-service replies into uniform responses for the request infrastructure. A normal
 * reply is cast to the requested type, and any failure is rethrown as InvalidResponseException. An
 * error reply is read as a code and message and passed on with the server's code, unless the code
 * is missing, empty or zero.
 */
using System;
using ApiCommunication.API.Infra.Communicators;
using ApiCommunication.Exceptions;
using ApiCommunication.Network;

namespace BRITEVEX.Trophies.Services.Api
{
    public class TrophiesServerCommunicator : IServerCommunicator
    {
        private readonly string _baseUrl;

        public TrophiesServerCommunicator(string baseUrl)
        {
            _baseUrl = baseUrl;
        }
        
        public bool SupportsErrorResponse => true;
        
        /// <summary>
        /// Taken from the runtime type, so a subclass reports its own name.
        /// </summary>
        public string Name => GetType().Name;
        public string BaseUrl => _baseUrl;

        public UniformResponse<T> ProcessResponse<T>(Func<Type, object> responseDataDelegate)
        {
            try
            {
                // A throwing delegate and a failed cast both end up in the catch below.
                var response = new UniformResponse<T>((T) responseDataDelegate(typeof(T)));
                return response;
            }
            catch (Exception e)
            {
                throw new InvalidResponseException("Response couldn't be deserialized", e);
            }
        }

        public UniformResponse<T> ProcessErrorResponse<T>(Func<Type, object> responseDataDelegate)
        {
            // The delegate is asked for the error type, not T.
            var response = (TrophiesErrorResponseDto)responseDataDelegate(typeof(TrophiesErrorResponseDto));
            if (response == null || string.IsNullOrEmpty(response.code))
                throw new InvalidResponseException(
                    "Both result and service and code are null. Probably response is incorrectly formed");

            // long.Parse throws on non-numeric or out-of-range text such as "abc", and that
            // exception is not wrapped here.
            var errorCode = long.Parse(response.code);
            // Only a nonzero code is returned, with default(T) as data; zero contradicts the error
            // path.
            if (errorCode != 0)
                // we should return exactly server error code for backward compatibility
                return new UniformResponse<T>(default(T), errorCode, response.message);

            // otherwise error server has bad behavior
            throw new InvalidResponseException("Response couldn't be deserialized and error code == 0");
        }
    }
}
