/*
 * String constants for recompletion analytics events, several split by the screen named in their
 * suffix, intro or prizes.
 */
namespace BRITEVEX.AlbumRecompletion.Recompletion.Analytics
{
    internal static class RecompletionEventType
    {
        /// <summary>
        /// HowItWorksOnIntro, LaterOnIntro and ConvertNow carry the same text as values in
        /// ConversionEventType.
        /// </summary>
        public const string HowItWorksOnIntro = "HowItWorksOnIntro";
        public const string HowItWorksOnPrizes = "HowItWorksOnPrizes";
        public const string LaterOnIntro = "LaterOnIntro";
        public const string LaterOnPrizes = "LaterOnPrizes";
        public const string TellMeMore = "TellMeMore";
        public const string ConvertNow = "ConvertNow";
    }
}
