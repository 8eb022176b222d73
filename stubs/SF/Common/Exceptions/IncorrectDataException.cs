// Stand-in for the framework's exception for data that breaks its model's rules (SF.Common.Exceptions.IncorrectDataException).
using System;

namespace SF.Common.Exceptions
{
    public class IncorrectDataException : Exception
    {
        public IncorrectDataException(string message) : base(message)
        {
        }
    }
}
