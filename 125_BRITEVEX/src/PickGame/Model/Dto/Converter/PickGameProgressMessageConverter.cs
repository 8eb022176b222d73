/*
 * Reads a progress message from JSON by hand. packageId and laneId are copied as plain strings.
 * goal and userState arrive as JSON text inside string fields, so each is parsed a second time and
 * bound to its DTO. Writing is not supported.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using BRITEVEX.PickGame.Model.Dto.Progress;

namespace BRITEVEX.PickGame.Model.Dto.Converter
{
	class PickGameProgressMessageConverter : JsonConverter
	{
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			throw new NotSupportedException("This method not supported for this class");
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			JObject jsonObject = JObject.Load(reader);

			var result = new PickGameProgressMessage();
			result.packageId = jsonObject.Value<string>("packageId");
			// There is no fallback here: a missing goal or userState string gives JObject.Parse a
			// null, and the read fails.
			result.goal = JObject.Parse(jsonObject.Value<string>("goal")).ToObject<PickGameUserGoal>();
			result.userState = JObject.Parse(jsonObject.Value<string>("userState")).ToObject<PickGameUserState>();
			result.laneId = jsonObject.Value<string>("laneId");
			return result;
		}
        
		public override bool CanConvert(Type objectType)
		{
			return objectType.GetTypeInfo().IsSubclassOf(typeof(PickGameProgressMessage));
		}
        
		public override bool CanWrite
		{
			get { return false; }
		}
	}
}
