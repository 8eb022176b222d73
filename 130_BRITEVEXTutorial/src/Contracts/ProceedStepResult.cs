/*
 * Event-bus result that serializes its one success flag under the "IsSuccessful" key, as
 * TutorialProceedCommand returns it.
 */
using System.Collections.Generic;
using EventBus.Events.Data;

namespace BRITEVEX.Tutorial.Contracts
{
	public class ProceedStepResult : IFastSerializable
	{
		public System.Boolean IsSuccessful;
		
		public IDictionary<string, object> Serialize()
		{
			return new Dictionary<string, object>
			{
				{ "IsSuccessful", IsSuccessful },
			};
		}
	}
}
