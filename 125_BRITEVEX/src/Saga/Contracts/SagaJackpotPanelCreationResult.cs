/*
 * Event bus payload carrying a panel creation flag. The value under "IsCreatedSuccessfully" must
 * be a boxed bool, or the unboxing cast throws.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Saga.Contracts {

  public class SagaJackpotPanelCreationResult : IFastDeserializable, IFastSerializable {
    public bool IsCreatedSuccessfully;

    public void Deserialize(IDictionary<string, object> data) {
      IsCreatedSuccessfully   = (bool)data["IsCreatedSuccessfully"];
    }

    public IDictionary<string, object?> Serialize() => new Dictionary<string, object?> {
      { "IsCreatedSuccessfully", IsCreatedSuccessfully},
    };
  }

}
