/*
 * Collects query parameters in a sorted dictionary and writes them as key=value pairs in key
 * order. Because of that, one set of parameters always gives the same string, whichever order they
 * were added in. The same ordering serves both the final URL and the unseparated string that gets
 * signed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MailRu.Url
{
    internal class UrlBuilder
    {
        private const string ParamSeparator = "=";
        private const string DefaultSeparator = "&";

        private readonly string _baseUrl;
        private readonly SortedDictionary<string, string> _params;

        public UrlBuilder(string baseUrl)
        {
            _baseUrl = baseUrl;
            _params = new SortedDictionary<string, string>();
        }

        public UrlBuilder WithParam(string key, string value)
        {
            // Add throws on a repeated key, so each parameter can be set only once per builder.
            _params.Add(key, value);
            return this;
        }

        public string BuildSortedQuery(string separator = DefaultSeparator)
        {
            var query = new StringBuilder();
            var count = _params.Count;
            var difference = 0;
            foreach (var param in _params)
            {
                query.Append(param.Key);
                query.Append(ParamSeparator);
                query.Append(param.Value);
                // The counter puts the separator after every pair except the last: a=1 and b=2
                // give a=1&b=2, and an empty separator gives a=1b=2, the form used for signing.
                query.Append(((difference++) == (count - 1)) ? string.Empty : separator);
            }
            return query.ToString();
        }

        /// <summary>
        /// Runs a function on the builder inside a fluent chain; the signing extensions use it.
        /// </summary>
        public UrlBuilder WithAction(Func<UrlBuilder, UrlBuilder> action) => action(this);

        public string Build()
        {
            // With no parameters, the base URL comes back without a trailing question mark.
            if (_params.Count == 0)
            {
                return _baseUrl;
            }

            var url = new StringBuilder(_baseUrl);
            url.Append("?");
            url.Append(BuildSortedQuery());
            return url.ToString();
        }
    }
}
