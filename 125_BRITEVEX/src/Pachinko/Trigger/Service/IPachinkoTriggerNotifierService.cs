/*
 * Exposes a parent controller tag and raises GameReceived with a string.
 */
using System;

namespace BRITEVEX.Pachinko.Trigger.Service
{
    public interface IPachinkoTriggerNotifierService
    {
        string ParentControllerTag { get; }
        event Action<string> GameReceived;
    }
}
