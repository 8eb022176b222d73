/*
 * Derives directly from Core.AppException rather than ClientErrorException, so handlers that catch
 * client errors do not catch it.
 */
using System;

namespace BRITEVEX.Authentication.Exceptions
{
    public class MismatchedContractException : Core.AppException
    {
        public MismatchedContractException(string message) : base(message)
        {
        }

        public MismatchedContractException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
