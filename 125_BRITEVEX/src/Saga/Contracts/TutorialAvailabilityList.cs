/*
 * Event bus payload listing step ids. Deserialize needs an actual string array under "Steps", so a
 * List<string> fails the cast.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Saga.Contracts {

  public class TutorialAvailabilityList : IFastDeserializable, IFastSerializable {
    public string[]? Steps;

    public void Deserialize(IDictionary<string, object> data) {
      Steps   = (string[])data["Steps"];
    }

    public IDictionary<string, object?> Serialize() => new Dictionary<string, object?> {
      { "Steps", Steps},
    };
  }

}
