// Stand-in for the framework's query string builder (Core.Http.UriQueryBuilder): pairs joined as k=v&k=v,
// escaped when asked.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Http
{
    public static class UriQueryBuilder
    {
        public static string Build(IDictionary<string, string> parameters, bool escape)
        {
            if (parameters == null)
                return string.Empty;
            return string.Join("&", parameters.Select(pair => escape
                ? Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value ?? string.Empty)
                : pair.Key + "=" + pair.Value));
        }
    }
}
