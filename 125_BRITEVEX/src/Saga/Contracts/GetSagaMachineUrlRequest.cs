/*
 * Event bus payload carrying a machine id as a string under "MachineId". Deserialize casts
 * directly, so a missing key or a non-string value throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Saga.Contracts {

  public class GetSagaMachineUrlRequest : IFastDeserializable, IFastSerializable {
    public string MachineId;

    public void Deserialize(IDictionary<string, object> data) {
      MachineId   = (string)data["MachineId"];
    }

    public IDictionary<string, object> Serialize() => new Dictionary<string, object> {
      { "MachineId", MachineId},
    };
  }

}
