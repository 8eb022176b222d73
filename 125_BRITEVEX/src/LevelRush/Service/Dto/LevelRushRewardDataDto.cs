/*
 * Reward details read through LevelRushRewardDtoConverter, which fills the named fields and stores
 * the whole JSON object in rawData.
 */
using Newtonsoft.Json;
using BRITEVEX.LevelRush.Service.Dto.Converter;

namespace BRITEVEX.LevelRush.Service.Dto
{
    [JsonConverter(typeof(LevelRushRewardDtoConverter))]
    public class LevelRushRewardDataDto
    {
        public string mode;
        public double coinsBucketMultiplier;
        public string boardId;

        public object rawData;
    }
}
