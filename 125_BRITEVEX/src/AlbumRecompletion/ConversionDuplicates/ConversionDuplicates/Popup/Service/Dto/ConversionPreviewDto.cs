/*
 * Preview response, holding the duplicate count as Stars and the compensation amount as Coins.
 */
using Newtonsoft.Json;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Service.Dto
{
    public class ConversionPreviewDto
    {
        [JsonProperty("duplicates")] public int Stars;
        [JsonProperty("compensationAmount")] public double Coins;
    }
}
