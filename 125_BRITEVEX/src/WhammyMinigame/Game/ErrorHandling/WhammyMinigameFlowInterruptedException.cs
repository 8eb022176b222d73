/*
 * Thrown when a flow step gets an empty model, so the chain's error handler takes over.
 */
using System;

namespace BRITEVEX.WhammyMinigame.Game.ErrorHandling
{
    public class WhammyMinigameFlowInterruptedException : Exception
    {
        public WhammyMinigameFlowInterruptedException(string message) : base(message)
        {
        }
    }
}
