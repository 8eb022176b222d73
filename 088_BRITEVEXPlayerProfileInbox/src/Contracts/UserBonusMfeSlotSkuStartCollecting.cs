/*
 * Reads one boolean flag from an incoming dictionary under the key "canCollect"; the cast throws
 * if it is absent or not a bool.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.PlayerProfile.Inbox.Contracts
{
  public class UserBonusMfeSlotSkuStartCollecting : IFastDeserializable
  {
    public bool canCollect;

    public void Deserialize(IDictionary<string, object> data)
    {
      canCollect = (bool)data[nameof(canCollect)];
    }
  }
}
