/*
 * Event-bus payload listing step names under the "Steps" key. Deserialize uses a direct cast, so
 * it succeeds only when the stored value is already a string array.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Tutorial.Contracts
{
	public class TutorialAvailabilityList : IFastDeserializable, IFastSerializable
	{
		public System.String[] Steps;
		
		public void Deserialize(IDictionary<string, object> data)
		{
			Steps = (System.String[])data["Steps"];
		}
		
		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>
			{
				{ "Steps", Steps },
			};
		}
	}
}
