/*
 * Event bus payload carrying a success flag. The "IsSuccessful" value must be a boxed bool,
 * because the unboxing cast throws on null or on any other type.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Saga.Contracts {

  public class ProceedStepResult : IFastDeserializable, IFastSerializable {
    public bool IsSuccessful;

    public void Deserialize(IDictionary<string, object> data) {
      IsSuccessful   = (bool)data["IsSuccessful"];
    }

    public IDictionary<string, object?> Serialize() => new Dictionary<string, object?> {
      { "IsSuccessful", IsSuccessful},
    };
  }

}
