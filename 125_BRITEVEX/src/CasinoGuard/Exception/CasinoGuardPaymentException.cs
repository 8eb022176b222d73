/*
 * Exception that carries only a message string, for payment errors.
 */
namespace BRITEVEX.CasinoGuard.Exception
{
    using System;

    public class CasinoGuardPaymentException : System.Exception
    {
        public CasinoGuardPaymentException(string message) : base(message) { }
    }
}
