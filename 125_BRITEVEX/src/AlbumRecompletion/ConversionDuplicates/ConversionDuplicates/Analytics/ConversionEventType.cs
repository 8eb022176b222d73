/*
 * String constants naming conversion analytics event types.
 */
namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Analytics
{
    internal static class ConversionEventType
    {
        /// <summary>
        /// The value ends in OnIntro although the member name does not, and the same holds for
        /// Later.
        /// </summary>
        public const string HowItWorks = "HowItWorksOnIntro";
        public const string Later = "LaterOnIntro";
        public const string ConvertNow = "ConvertNow";
        public const string ConvertConfirmed = "ConvertConfirmed";
        public const string ConvertDeclined = "ConvertDeclined";
    }
}
