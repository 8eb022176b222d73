/*
 * Spin result read through Newtonsoft.Json: winSectors holds the outer then the inner sector, and
 * the two totals fill the end popup texts.
 */
using BonusGame.Api.Model.Dto.V2;
using Core.JsonConvertorUtils;
using Newtonsoft.Json;

namespace LucyCruiseBonusWheel.Models
{
    public class LucyCruiseBonusWheelClickDto : BonusGameApiPlayV2Dto
    {
        [JsonProperty("winSectors"), JsonConverter(typeof(StringIntArrayJsonConverter))]
        public int[] winSectors;

        [JsonProperty("totalLucyCoinsWin")]
        public int totalLucyCoinsWin;

        [JsonProperty("totalCoinsWin")]
        public double totalCoinsWin;

        [JsonProperty("totalBet")]
        public double totalBet;
    }
}
