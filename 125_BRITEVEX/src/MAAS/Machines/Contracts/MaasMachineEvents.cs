/*
 * Defines payload classes for six spin and start-game event messages. Each class carries one
 * MachineId and serializes it into a new one-entry dictionary under the key MachineId.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.MAAS.Machines.Contracts
{
    public class SpinRequestIsAboutToBeSentParams : IFastSerializable
    {
        /// <summary>
        /// This is the only value carried. Serialize writes it as a boxed int, and a default
        /// instance sends 0.
        /// </summary>
        public int MachineId;

        public IDictionary<string, object> Serialize()
        {
            // A new dictionary is built on each call, so changes to the returned dictionary do not
            // reach this object or later calls.
            return new Dictionary<string, object>()
            {
                { "MachineId", MachineId }
            };
        }
    }

    public class SpinRequestFailedParams : IFastSerializable
    {
        public int MachineId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { "MachineId", MachineId }
            };
        }
    }

    public class SpinResponseReceivedParams : IFastSerializable
    {
        public int MachineId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { "MachineId", MachineId }
            };
        }
    }

    public class StartGameRequestIsAboutToBeSentParams : IFastSerializable
    {
        public int MachineId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { "MachineId", MachineId }
            };
        }
    }

    public class StartGameRequestFailedParams : IFastSerializable
    {
        /// <summary>
        /// This class has the same layout as the spin params: MachineId is its only field and the
        /// only key it writes.
        /// </summary>
        public int MachineId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { "MachineId", MachineId }
            };
        }
    }

    public class StartGameResponseReceivedParams : IFastSerializable
    {
        public int MachineId;

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>()
            {
                { "MachineId", MachineId }
            };
        }
    }
}
