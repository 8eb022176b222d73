// Stand-in for the framework's query string builder (Core.Http.UriQueryBuilder): pairs joined as k=v&k=v,
// escaped when asked; an instance appends the pairs to a base address.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Core.Http
{
    public sealed class UriQueryBuilder : IDisposable
    {
        private readonly string _baseUri;
        private readonly bool _escape;
        private readonly List<KeyValuePair<string, string>> _arguments = new List<KeyValuePair<string, string>>();

        public UriQueryBuilder(string baseUri, bool escape)
        {
            _baseUri = baseUri ?? string.Empty;
            _escape = escape;
        }

        public static string Build(IDictionary<string, string> parameters, bool escape)
        {
            return parameters == null ? string.Empty : Join(parameters, escape);
        }

        public UriQueryBuilder AppendArgument(string key, string value)
        {
            _arguments.Add(new KeyValuePair<string, string>(key, value));
            return this;
        }

        public UriQueryBuilder AppendArgument(string key, int value) => AppendArgument(key, value.ToString(CultureInfo.InvariantCulture));

        /// <summary>The base address with the arguments in the order appended.</summary>
        public string Build()
        {
            if (_arguments.Count == 0)
                return _baseUri;
            return _baseUri + (_baseUri.Contains("?") ? "&" : "?") + Join(_arguments, _escape);
        }

        private static string Join(IEnumerable<KeyValuePair<string, string>> pairs, bool escape) =>
            string.Join("&", pairs.Select(pair => escape
                ? Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value ?? string.Empty)
                : pair.Key + "=" + pair.Value));

        public void Dispose()
        {
            _arguments.Clear();
        }
    }
}
