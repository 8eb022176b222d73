/*
 * Event bus payload naming a step by id under "Id". Deserialize casts without checks, so a missing
 * key throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Saga.Contracts {

  public class ProceedStep : IFastDeserializable, IFastSerializable {
    public string? Id;

    public void Deserialize(IDictionary<string, object> data) {
      Id   = (string)data["Id"];
    }

    public IDictionary<string, object?> Serialize() => new Dictionary<string, object?> {
      { "Id", Id},
    };
  }

}
