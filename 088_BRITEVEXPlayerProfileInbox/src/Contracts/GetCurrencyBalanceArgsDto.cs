/*
 * Round-trips one integer currency id through a dictionary keyed "CurrencyId" so it can travel
 * over the event bus.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PlayerProfile.Inbox.Contracts
{
  public class GetCurrencyBalanceArgsDto : IFastDeserializable, IFastSerializable
  {
    public int CurrencyId;

    public void Deserialize(IDictionary<string, object> data)
    {
      // Unboxing to int works only on an exact boxed int, so a long or double here throws.
      CurrencyId = (int) data["CurrencyId"];
    }

    public IDictionary<string, object> Serialize()
    {
      return new Dictionary<string, object>
             {
               {"CurrencyId", CurrencyId}
             };
    }
  }
}
