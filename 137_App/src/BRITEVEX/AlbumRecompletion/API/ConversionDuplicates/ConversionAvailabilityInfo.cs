namespace BRITEVEX.AlbumRecompletion.API.ConversionDuplicates
{
    /// <summary>
    /// The answer to "GetConversionDuplicatesInfo": whether the album's duplicates may be converted now, and the
    /// milliseconds left to do it.
    /// </summary>
    public class ConversionAvailabilityInfo
    {
        public static readonly ConversionAvailabilityInfo NotAvailable = new ConversionAvailabilityInfo(false, 0);

        public ConversionAvailabilityInfo(bool conversionAvailable, float conversionTime)
        {
            ConversionAvailable = conversionAvailable;
            ConversionTime = conversionTime;
        }

        public bool ConversionAvailable { get; }
        public float ConversionTime { get; }
    }
}
