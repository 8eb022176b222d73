/*
 * One wheel sector from the server: id picks the text slot, golden feeds the double-golden check,
 * and amount is formatted onto the wheel.
 */
using Core.JsonConvertorUtils;
using Newtonsoft.Json;
using SF.Common.Dto;

namespace LucyCruiseBonusWheel.Models
{
    public class LucyCruiseWheelInfo : IDto
    {
        [JsonProperty("id")]
        public int id;

        [JsonProperty("golden")]
        public bool golden;

        [JsonProperty("amount"), JsonConverter(typeof(StringDoubleJsonConverter))]
        public double amount;

        [JsonProperty("discount"), JsonConverter(typeof(StringDoubleJsonConverter))]
        public double discount;
    }
}
