/*
 * Carries one currency balance over the event bus, written to and read from a dictionary entry
 * under the "Balance" key.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PlayerProfile.Inbox.Contracts
{
  public class CurrencyBalanceDto : IFastDeserializable, IFastSerializable
  {
    public double Balance;

    public void Deserialize(IDictionary<string, object> data)
    {
      // The unboxing cast works only on a boxed double, so a missing key or a boxed int throws.
      Balance = (double) data["Balance"];
    }

    public IDictionary<string, object> Serialize()
    {
      return new Dictionary<string, object>
             {
               {"Balance", Balance}
             };
    }
  }
}
