// Stand-in for the framework's URI helpers (Core.Http.UriUtil): query strings parsed into pairs (decoded, or as
// written), and text percent-encoded.
using System;
using System.Collections.Generic;

namespace Core.Http
{
    public static class UriUtil
    {
        /// <summary>Whether the text is an absolute http or https address.</summary>
        public static bool IsValidUrl(string text) =>
            Uri.TryCreate(text, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);

        public static string Decode(string text) => text == null ? null : Uri.UnescapeDataString(text.Replace('+', ' '));

        /// <summary>The pairs of a URI's query, or of a bare query string; the first of a repeated key wins.</summary>
        public static Dictionary<string, string> ParseQueryString(string text) => ParseQueryString(text, true);

        /// <summary>The same, with the pairs decoded or kept as written (decode false).</summary>
        public static Dictionary<string, string> ParseQueryString(string text, bool decode)
        {
            var result = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(text))
                return result;
            Func<string, string> read = decode ? Decode : (Func<string, string>)(part => part);
            var start = text.IndexOf('?');
            var query = start >= 0 ? text.Substring(start + 1) : text.Contains("=") ? text : string.Empty;
            var fragment = query.IndexOf('#');
            if (fragment >= 0)
                query = query.Substring(0, fragment);
            foreach (var pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var equals = pair.IndexOf('=');
                var key = read(equals < 0 ? pair : pair.Substring(0, equals));
                if (!result.ContainsKey(key))
                    result.Add(key, equals < 0 ? string.Empty : read(pair.Substring(equals + 1)));
            }
            return result;
        }

        /// <summary>The text percent-encoded for a URI; a space as "+" when spaceAsPlus, else as "%20".</summary>
        public static string Encode(string text, bool spaceAsPlus)
        {
            if (text == null)
                return null;
            var encoded = Uri.EscapeDataString(text);
            return spaceAsPlus ? encoded.Replace("%20", "+") : encoded;
        }
    }
}
