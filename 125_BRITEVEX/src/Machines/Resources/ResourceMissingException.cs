/*
 * Application exception raised when a resource cannot be built or found, optionally wrapping the
 * cause.
 */
using System;

namespace BRITEVEX.Machines.Resources
{
    public class ResourceMissingException : Core.AppException
    {
        public ResourceMissingException(string message) : base(message)
        {
        }

        public ResourceMissingException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
