/*
 * Packs two availability flags into a dictionary keyed by their field names, for sending on the
 * event bus; this type can only write the payload and never reads one back.
 */
using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.InGameStore.Api.EventBus.AvailablePrice
{
	public class AvailablePriceDto : IFastSerializable
	{
		public bool ContainsAvailablePrice;
		public bool ContainsAvailableOfferByCurrency;

		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>
			{
				{
					"ContainsAvailablePrice",
					ContainsAvailablePrice
				},
				{
					"ContainsAvailableOfferByCurrency",
					ContainsAvailableOfferByCurrency
				}
			};
		}
	}
}
