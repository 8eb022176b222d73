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
            if (parameters == null)
                return string.Empty;
            return string.Join("&", parameters.Select(pair => escape
                ? Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value ?? string.Empty)
                : pair.Key + "=" + pair.Value));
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
            var query = string.Join("&", _arguments.Select(pair => _escape
                ? Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value ?? string.Empty)
                : pair.Key + "=" + pair.Value));
            return _baseUri + (_baseUri.Contains("?") ? "&" : "?") + query;
        }

        public void Dispose()
        {
            _arguments.Clear();
        }
    }
}
