/*
 * Event bus payload that identifies a jackpot instance by its id, read from and written to the
 * "JackpotInstanceId" key.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Saga.Contracts {

  public class SagaJackpotData : IFastDeserializable, IFastSerializable {
    public string? JackpotInstanceId;

    public void Deserialize(IDictionary<string, object> data) {
      JackpotInstanceId   = (string)data["JackpotInstanceId"];
    }

    public IDictionary<string, object?> Serialize() => new Dictionary<string, object?> {
      { "JackpotInstanceId", JackpotInstanceId},
    };
  }

}
