/*
 * Carries the prize pool amount back to the requester, under the key "Amount" both ways.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Chips.Contracts
{
        public class ResponsePrizePoolDto : IFastDeserializable, IFastSerializable
        {
                public double Amount;

                public void Deserialize(IDictionary<string, object> data)
                {
                        // Unboxing to double needs a boxed double, so an integer stored under
                        // "Amount" throws InvalidCastException.
                        Amount = (double) data[nameof(Amount)];
                }

                public IDictionary<string, object> Serialize()
                {
                      return new Dictionary<string, object>
                      {
                              { nameof(Amount), Amount },
                      };
                }
        }
}
