/*
 * Progress push message; the attribute routes its deserialization through
 * PickGameProgressMessageConverter, which fills all four fields.
 */
using Newtonsoft.Json;
using BRITEVEX.PickGame.Model.Dto.Converter;
using BRITEVEX.PickGame.Model.Dto.Progress;
using BRITEVEX.Shared.Extensions;

namespace BRITEVEX.PickGame.Model {
	[JsonConverter(typeof(PickGameProgressMessageConverter))]
	public class PickGameProgressMessage
	{
		public string packageId;
		public PickGameUserState userState;
		public PickGameUserGoal goal;
		public string laneId;
	}
}
