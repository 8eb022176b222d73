/*
 * Carries one integer, Amount, which round-trips through a dictionary under the key "Amount".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Auctions.Contracts
{
    public class LoginInAppsWaitingToShowInfo : IFastDeserializable, 
                                                IFastSerializable
    {
        public int Amount;

        public void Deserialize(IDictionary<string, object> data)
        {
            // Throws if the key is missing or the stored value is not a boxed int.
            Amount = (int)data["Amount"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
                   {
                           { "Amount", Amount }
                   };
        }
    }
}
