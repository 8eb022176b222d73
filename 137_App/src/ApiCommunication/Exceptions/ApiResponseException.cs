using System;

namespace ApiCommunication.Exceptions
{
    /// <summary>
    /// The server answered with an error code that the caller did not allow.
    /// </summary>
    public class ApiResponseException : Exception
    {
        public ApiResponseException(string message) : base(message)
        {
        }

        public ApiResponseException(long errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public long ErrorCode { get; }
    }
}
