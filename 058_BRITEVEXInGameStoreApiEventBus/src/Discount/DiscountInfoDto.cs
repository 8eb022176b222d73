using EventBus.Events.Data;
using System.Collections.Generic;

namespace BRITEVEX.InGameStore.Api.EventBus.Discount
{
	public class DiscountInfoDto : IFastSerializable, IFastDeserializable
	{
		public double Discount;

		/// <summary>
		/// The key must stay "Discount", since receivers read it by that name.
		/// </summary>
		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>
			{
				{
					"Discount",
					Discount
				}
			};
		}

		/// <summary>Read back under the same key, as the machines' subscribers take it.</summary>
		public void Deserialize(IDictionary<string, object> data)
		{
			Discount = System.Convert.ToDouble(data["Discount"]);
		}
	}
}
