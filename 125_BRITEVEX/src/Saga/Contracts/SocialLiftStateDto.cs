/*
 * Incoming-only event bus payload carrying an active flag, read from "IsActive" as a boxed bool.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Saga.Contracts {

  public class SocialLiftStateDto : IFastDeserializable {
    public bool IsActive;

    public void Deserialize(IDictionary<string, object> data) {
      IsActive   = (bool)data["IsActive"];
    }
  }

}
