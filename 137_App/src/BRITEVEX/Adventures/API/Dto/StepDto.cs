// Written from the program's callers (125/Adventures): a mission's step as the server sends it; its data is the
// machine's id for a machine step and the rewards for a paystation step (the model builder casts it by the step's type).
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BRITEVEX.Adventures.API.Dto
{
    public class StepDto
    {
        public long id;
        public int position;
        public string name;
        public AdventuresStepType type;

        [JsonIgnore]
        public object data;

        [JsonProperty("data")]
        private JToken _data;

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (_data == null || _data.Type == JTokenType.Null)
            {
                return;
            }

            data = type == AdventuresStepType.Machine
                ? (object)_data.ToObject<AdventureMachineStepDataDto>()
                : _data.ToObject<AdventurePaystationStepDataDto>();
        }
    }

    public class AdventureMachineStepDataDto
    {
        public int machineId;
    }

    public class AdventurePaystationStepDataDto
    {
        public AdventuresRewardDto[] rewards;
    }

    public class CurrentStepDto
    {
        public long id;
        public AchievementDto[] achievements;
        public AdventuresStepStatus status;
    }

    public class AchievementDto
    {
        public long ruleId;
        public string description;
        public double targetValue;
        public double currentValue;
    }

    public class AdventuresPowerUpDto
    {
        public bool available;
        public int timeLeftSec;
        public int durationSec;
        public double activeMultiplier;
        public double multiplier;
    }
}
