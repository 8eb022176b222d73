/*
 * Decodes one profile sub-feature from JSON. It copies the plain fields, then fills info.aggregate
 * according to the sub-feature name. For "stash", "profile_data" and "trophies", each element of
 * info.data.aggregate is decoded by the source converter. For any other name the list is left
 * empty. Every decoded sub-feature gets a non-null info and aggregate list, and writing is not
 * supported.
 */
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using XLog;

namespace BRITEVEX.PlayerProfile.Api.Dto
{
    [JsonConverter(typeof(PlayerProfileSubFeatureDtoConverter))]
    public class PlayerProfileSubFeatureDto
    {
        public string name;
        public int priority;
        public string position;
        public string refConfig;

        public PlayerProfileInfoResponseDto info;
    }

    public class PlayerProfileSubFeatureDtoConverter : JsonConverter
    {
        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new System.NotSupportedException();
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            var jsonObject = JObject.Load(reader);
            var result = new PlayerProfileSubFeatureDto();
            result.name = jsonObject.Value<string>("name");
            result.priority = jsonObject.Value<int>("priority");
            result.position = jsonObject.Value<string>("position");
            result.refConfig = jsonObject.Value<string>("refConfig");
            // info is created before the switch, so consumers never see it null, even for
            // unhandled names.
            result.info = new PlayerProfileInfoResponseDto();

            var tokenInfo = jsonObject.GetValue("info");

            // The match is exact and case-sensitive. A name such as "inbox" reaches the default
            // branch and gets an empty list.
            switch (result.name)
            {
                case "stash":
                    // ToList runs the lazy GetData iterator immediately, so element decoding
                    // happens within this ReadJson call.
                    result.info.aggregate = GetData(tokenInfo).ToList();
                    break;
                case "profile_data":
                    result.info.aggregate = GetData(tokenInfo).ToList();
                    break;
                case "trophies":
                    result.info.aggregate = GetData(tokenInfo).ToList();
                    break;
                default:
                    result.info.aggregate = new System.Collections.Generic.List<PlayerProfileDetailsSourceDto>();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Requires the info token to contain data.aggregate. Each child is turned back into a
        /// string and parsed with an explicit PlayerProfileDetailsSourceDtoConverter. That way
        /// every element passes through the service-code check and the source-type lookup.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<PlayerProfileDetailsSourceDto> GetData(JToken token)
        {
            var token2 = token["data"]["aggregate"];
            foreach (var element in token2.Children())
            {
                yield return
                    JsonConvert.DeserializeObject<PlayerProfileDetailsSourceDto>(element.ToString(), new PlayerProfileDetailsSourceDtoConverter());
            }
        }

        public override bool CanConvert(System.Type objectType)
        {
            return objectType.GetTypeInfo().IsSubclassOf(typeof(PlayerProfileSubFeatureDto));
        }
    }
}
