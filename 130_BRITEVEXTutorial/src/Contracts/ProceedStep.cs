/*
 * Event-bus payload holding a step id, read from the "Id" key by a direct cast.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Tutorial.Contracts
{
	public class ProceedStep : IFastDeserializable
	{
		public System.String Id;
		
		public void Deserialize(IDictionary<string, object> data)
		{
			Id = (System.String)data["Id"];
		}
	}
}
