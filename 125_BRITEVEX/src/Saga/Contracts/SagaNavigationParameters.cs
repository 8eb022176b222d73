/*
 * Event bus payload pairing a numeric navigation type with a view context id. NavigationType must
 * arrive as a boxed int, and ViewContextId may be null.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Saga.Contracts {

  public class SagaNavigationParameters : IFastDeserializable, IFastSerializable {
    public int NavigationType;
    public string? ViewContextId;

    public void Deserialize(IDictionary<string, object> data) {
      NavigationType = (int)data["NavigationType"];
      ViewContextId = (string)data["ViewContextId"];
    }

    public IDictionary<string, object?> Serialize() => new Dictionary<string, object?> {
      { "NavigationType", NavigationType },
      { "ViewContextId", ViewContextId }
    };
  }

}
