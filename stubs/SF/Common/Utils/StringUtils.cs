// Stand-in for the framework's text helpers (SF.Common.Utils.StringUtils): the singular or plural form of a text by a count.
namespace SF.Common.Utils
{
    public static class StringUtils
    {
        /// <summary>The singular text for a count of one, else the plural one.</summary>
        public static string HandlePlural(long count, string singular, string plural) => count == 1 ? singular : plural;

        /// <summary>As HandlePlural, with the count put in the text's {0}.</summary>
        public static string HandlePluralAmount(long count, string singular, string plural) =>
            string.Format(HandlePlural(count, singular, plural) ?? string.Empty, count);
    }
}
