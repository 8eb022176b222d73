/*
 * Extracts name=value pairs that follow a ? or & in a URL into a dictionary and unescapes both
 * sides; for example "x?a=1&b=c%20d" gives a→"1" and b→"c d". A name that appears twice makes
 * Dictionary.Add throw ArgumentException.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;

namespace Odnoklassniki.Utilities
{
    internal static class QueryParamsParser
    {
        public static IReadOnlyDictionary<string, string> ParseQueryParameters(string url)
        {
            var matches = Regex.Matches(url, "[\\?&](([^&=]+)=([^&=#]*))", RegexOptions.Compiled);
            var result = new Dictionary<string, string>(matches.Count);

            foreach (var match in matches.OfType<Match>())
            {
                result.Add(System.Uri.UnescapeDataString(match.Groups[2].Value), System.Uri.UnescapeDataString(match.Groups[3].Value));
            }

            return result;
        }
    }
}
