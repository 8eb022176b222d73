/*
 * Event bus payload holding a machine URL under "Url". A null value deserializes to null, while a
 * missing key or a non-string value throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Saga.Contracts {

  public class GetSagaMachineUrlResponse : IFastDeserializable, IFastSerializable {
    public string? Url;

    public void Deserialize(IDictionary<string, object> data) {
      Url   = (string)data["Url"];
    }

    public IDictionary<string, object?> Serialize() => new Dictionary<string, object?> {
      { "Url", Url},
    };
  }

}
