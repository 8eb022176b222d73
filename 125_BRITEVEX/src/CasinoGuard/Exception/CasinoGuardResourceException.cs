/*
 * Exception that carries only a message string, for resource errors.
 */
using System;

namespace BRITEVEX.CasinoGuard.Exception
{
    public class CasinoGuardResourceException : System.Exception
    {
        public CasinoGuardResourceException(string message) : base(message)
        {
        }
    }
}
