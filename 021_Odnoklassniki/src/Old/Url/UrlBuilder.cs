/*
 * Collects query parameters in a SortedDictionary and writes them after the base URL as key=value
 * pairs joined by &, in key order whatever the insertion order. Values are written exactly as
 * given, with no URL encoding.
 */
using System.Collections.Generic;
using System.Text;

namespace Odnoklassniki.Old.Url
{
    internal class UrlBuilder
    {
        private const string Comma = "%2C";
        private const string ParamKeyValueSeparator = "=";
        private const string ParamsSeparator = "&";
        private const string UrlAndQuerySeparator = "?";
        private readonly string _baseUrl;
        /// <summary>
        /// Sorted keys make Build emit parameters in the same alphabetical order that the signature
        /// prehashes list them.
        /// </summary>
        private readonly SortedDictionary<string, string> _queryParams;

        public UrlBuilder(string baseUrl)
        {
            _baseUrl = baseUrl;
            _queryParams = new SortedDictionary<string, string>();
        }

        public UrlBuilder WithParam(string key, string value)
        {
            // Dictionary Add throws ArgumentException on a repeated key, so each parameter can be
            // set only once per builder.
            _queryParams.Add(key, value);
            return this;
        }

        public UrlBuilder WithParam(string key, string[] values)
        {
            // Array values are joined with %2C, the encoded comma, because values are not encoded
            // later.
            _queryParams.Add(key, string.Join(Comma, values));
            return this;
        }

        private StringBuilder AppendQueryParamsSortedByKey(StringBuilder stringBuilder)
        {
            var length = _queryParams.Count;
            var i = 0;
            foreach (var parameter in _queryParams)
            {
                stringBuilder
                    .Append(parameter.Key)
                    .Append(ParamKeyValueSeparator)
                    .Append(parameter.Value);

                // A separator follows every pair except the last: with b=2 added before a=1, the
                // query is a=1&b=2.
                stringBuilder.Append(i++ == length - 1 ?
                    string.Empty :
                    ParamsSeparator);
            }
            return stringBuilder;
        }

        public string Build()
        {
            // With no parameters, the base URL is returned unchanged, without a trailing ?.
            if (_queryParams.Count == 0)
            {
                return _baseUrl;
            }
            var stringBuilder = new StringBuilder(_baseUrl);
            stringBuilder.Append(UrlAndQuerySeparator);
            AppendQueryParamsSortedByKey(stringBuilder);
            return stringBuilder.ToString();
        }
    }
}
