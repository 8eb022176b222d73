/*
 * Pet book component config with a name and an average-bet key. It serializes to a dictionary
 * keyed by field name and parses JSON into a new instance.
 */
using System.Collections.Generic;
using EventBus.Events.Data;
using JsonParser.Contract;
using JsonParser.Implementation;

namespace BRITEVEX.SlotoHeroes.Data.PetBookConfigs
{
    public class AverageTotalBetFromChipsConfigModel : IPetBookConfigModel, IFastSerializable
    {
        public string Name;
        public string AverageBetKey;
        
        public IDictionary<string, object> Serialize()
        {
            return new Dictionary<string, object>
            {
                {"Name", Name},
                {"AverageBetKey", AverageBetKey}
            };
        }

        public IPetBookConfigModel ParseConfigLikeObj(IJsonToken jsonToken)
        {
            // Returns a newly deserialized instance and leaves this instance's fields untouched.
            return jsonToken.ToObject<AverageTotalBetFromChipsConfigModel>();
        }
    }
}
