// Stand-in for the real-time library's (IXTALOR) error of a DTO formatter.
using System;

namespace IXTALOR.Serialization
{
    public class DtoFormatterException : Exception
    {
        public DtoFormatterException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
