/*
 * Carries the user's coin balance; its converter fills coins from a single JSON value.
 */
using Newtonsoft.Json;

namespace BRITEVEX.UserScore.Api.Dto
{
    [JsonConverter(typeof(UserScoreJsonConverter))]
    public class UserBalanceInfoDto
    {
        public double coins;
        
        public static readonly UserBalanceInfoDto Empty = new UserBalanceInfoDto();
    }
}
