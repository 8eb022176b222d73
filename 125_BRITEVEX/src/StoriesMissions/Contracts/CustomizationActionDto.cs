/*
 * Reads one customization action, an action name and its data string, from an event-bus dictionary
 * keyed by field name.
 */
using EventBus.Events.Data;

namespace BRITEVEX.StoriesMissions.Contracts
{
	public class CustomizationActionDto : IFastDeserializable
	{
		public string Action;
		public string ActionData;

		public void Deserialize(System.Collections.Generic.IDictionary<string, object> data)
		{
			Action = (System.String)data["Action"];
			ActionData = (System.String)data["ActionData"];
		}
	}
}
