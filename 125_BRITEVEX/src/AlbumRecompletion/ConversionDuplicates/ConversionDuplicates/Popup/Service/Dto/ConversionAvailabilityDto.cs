/*
 * Server availability answer, with "duplicates" mapped to Stars and "remainingTime" mapped to
 * RemainingMillis.
 */
using Newtonsoft.Json;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Service.Dto
{
    public class ConversionAvailabilityDto
    {
        [JsonProperty("available")] public bool Available;

        [JsonProperty("duplicates")] public int Stars;

        [JsonProperty("remainingTime")] public double RemainingMillis;
    }
}
