/*
 * Data shapes for an average-bet payload read with Newtonsoft.Json: a group id plus an array of
 * per-id average bets. Each array element is read through AverageBetJsonConvertor, which builds
 * the item by hand from a loaded JObject.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.Machines.Games.Game489.GameMania.AverageBet
{
   public class AverageBetDto
   {
       public string groupId;
       public AverageBetDtoItem[] averageBet;

       public AverageBetDto(){}
   }

    [JsonConverter(typeof(AverageBetJsonConvertor))]
    public class AverageBetDtoItem{

        public AverageBetDtoItem(){ }

        public string id;
        public double averageBet;
    }

    public class AverageBetJsonConvertor : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            // JObject.Load consumes the whole object at the reader's position, so any properties
            // other than id and averageBet are read and dropped.
            JObject jsonObject =  JObject.Load(reader);

            AverageBetDtoItem detail =  new AverageBetDtoItem()
            {
                id = jsonObject.Value<string>("id"),
                averageBet = jsonObject.Value<double>("averageBet")                    
            };

            return detail;
        }

        /// <summary>
        /// Matches only the exact AverageBetDtoItem type, not types derived from it.
        /// </summary>
        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof(AverageBetDtoItem);
        }
    }
}
