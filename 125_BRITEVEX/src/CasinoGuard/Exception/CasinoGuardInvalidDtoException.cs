/*
 * Thrown by the model builder when a payload or DTO is null, missing data or not parseable.
 */
using System;

namespace BRITEVEX.CasinoGuard.Exception
{
    public class CasinoGuardInvalidDtoException : System.Exception
    {
        public CasinoGuardInvalidDtoException(string message) : base(message)
        {
        }
    }
}
