/*
 * Holds a prize-pool amount stored under the key "Amount". Deserialize unboxes it as double, so a
 * boxed int or a missing key throws.
 */
namespace BRITEVEX.SlotoBossSocialBonus.Contracts
{
    using System.Collections.Generic;

    using global::EventBus.Events.Data;

    public class ResponsePrizePoolDto : IFastDeserializable, IFastSerializable
    {
        public double Amount;

        public void Deserialize(IDictionary<string, object> data)
        {
            this.Amount = (double)data["Amount"];
        }

        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object> { { "Amount", this.Amount } };
        }
    }
}
