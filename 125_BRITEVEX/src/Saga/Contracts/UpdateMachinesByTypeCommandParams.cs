/*
 * Event bus payload carrying a machine type, a retry flag and a timeout count. WithRetry must
 * arrive as a boxed bool and TimeoutSeconds as a boxed int, or the casts throw.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Saga.Contracts {

  public class UpdateMachinesByTypeCommandParams : IFastDeserializable, IFastSerializable {
    public string? MachineType;
    public bool WithRetry;
    public int TimeoutSeconds;

    public void Deserialize(IDictionary<string, object> data) {
      MachineType     = (string)data["MachineType"];
      WithRetry       = (bool)data["WithRetry"];
      TimeoutSeconds  = (int)data["TimeoutSeconds"];
    }

    public IDictionary<string, object> Serialize() => new Dictionary<string, object> {
      { "MachineType"   , MachineType},
      { "WithRetry"     , WithRetry},
      { "TimeoutSeconds", TimeoutSeconds},
    };
  }
}
