/*
 * Defines an engine exception type that carries a message and, optionally, the exception that
 * caused it.
 */
namespace ArtEngine.Core.ArtEngine
{
    using System;

    public class ArtEngineException : Exception
    {
        public ArtEngineException(string message) : base(message)
        {
        }

        public ArtEngineException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
