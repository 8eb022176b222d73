/*
 * Reports errors, with an optional flow name defaulting to null, and the start and end of the
 * intro flow by config id.
 */
using System;

namespace BRITEVEX.Auctions.EventStream
{
    public interface IAuctionsEventsListener
    {
        void OnError(Exception exception, string flowName = null);
        void OnIntroFlowStarted(string configId);
        void OnIntroFlowEnded(string configId);
    }
}
