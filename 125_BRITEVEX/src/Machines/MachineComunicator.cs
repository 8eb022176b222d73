/*
 * Holds a single event source through which spin responses are broadcast to subscribers.
 */
using Core.Events;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines
{
    public class MachineComunicator
    {
        public readonly EventSource<SpinResponseEx> SpinResponse = new EventSource<SpinResponseEx>();
    }
}
