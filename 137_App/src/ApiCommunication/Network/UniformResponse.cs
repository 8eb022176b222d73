namespace ApiCommunication.Network
{
    /// <summary>
    /// A server answer as the game reads it: the data, and the server's error code (0 when none).
    /// </summary>
    public class UniformResponse<T>
    {
        public UniformResponse(T data) : this(data, 0, null)
        {
        }

        public UniformResponse(T data, long errorCode, string errorDescription)
        {
            Data = data;
            ErrorCode = errorCode;
            ErrorDescription = errorDescription;
        }

        public T Data { get; }

        public long ErrorCode { get; }

        public string ErrorDescription { get; }

        public bool IsSuccessful => ErrorCode == 0;
    }
}
