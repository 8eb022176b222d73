/*
 * Holds one integer vibration type and serializes it as a one-entry dictionary keyed
 * "VibrateType".
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.RoyalFlipBonus.Contracts
{
	public class VibrateData : IFastSerializable
	{
		public int VibrateType;

		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>
			{
				{ "VibrateType", VibrateType }
			};
		}
	}
}
