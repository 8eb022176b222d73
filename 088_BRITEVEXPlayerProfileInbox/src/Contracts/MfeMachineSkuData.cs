/*
 * Writes one machine id into an outgoing dictionary; there is no matching read side.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PlayerProfile.Inbox.Contracts
{
  public class MfeMachineSkuData : IFastSerializable
  {
    public int machineId;

    public IDictionary<string, object> Serialize()
    {
      // nameof makes the key "machineId", so renaming the field changes the key sent.
      return new Dictionary<string, object>
             {
               {nameof(machineId), machineId}
             };
    }
  }
}
