/*
 * Rewrites a JSON text so that the first numeric value after a given key is enclosed in quotes,
 * letting a later parser read it as a string instead of a number. It works on the raw text, not on
 * parsed JSON: it finds the key, then the colon after it, then the first run of ASCII digits after
 * that colon. Empty input, a missing key, a value already in quotes or no digits at all return the
 * input unchanged. A key with no colon after it throws.
 */
using System.Text;
using SF.Common.Logging;
using XLog;

namespace BRITEVEX.Authentication.Login.Model
{
    public static class Int64JsonWrapper
    {
        private const string ValueDelimiter = ":";
        private const char WrapValue = '"';
        private const int IndexNotFound = -1;

        private static Logger Log = LogManager.Default.GetLogger(nameof(Int64JsonWrapper), LogCategory.Api);

        public static string Wrap(string jsonSource, string wrapKey)
        {
            if (string.IsNullOrEmpty(jsonSource) || string.IsNullOrEmpty(wrapKey))
            {
                return jsonSource;
            }

            // IndexOf matches the first occurrence of the key text anywhere in the string, not
            // only where it appears as a property name.
            var foundKeyIndex = jsonSource.IndexOf(wrapKey);
            if (!ContainsKey(foundKeyIndex))
            {
                Log.Warn($"Cannot wrap key {wrapKey} in JSON string, as it does not contain this key.");
                return jsonSource;
            }

            var delimiterSearchStartIndex = foundKeyIndex + wrapKey.Length;

            var resolvedKeyDelimiterIndex = jsonSource.IndexOf(ValueDelimiter, delimiterSearchStartIndex);
            if (!ContainsKey(resolvedKeyDelimiterIndex))
            {
                Log.Error($"Cannot wrap key {wrapKey} in JSON string, as received JSON string is invalid - does not contain delimiter '{ValueDelimiter}' .");
                throw new Core.AppException($"Cannot wrap JSON key {wrapKey}, as received JSON string is invalid - does not contain delimiter '{ValueDelimiter}'.");
            }

            // For {"userId":123,"a":1} and key userId, the key is at 2 and the colon at 9, so the
            // first 10 characters are copied and scanning starts at index 10. The result is
            // {"userId":"123","a":1}.
            var prefixLength = resolvedKeyDelimiterIndex + ValueDelimiter.Length;
            var builder = new StringBuilder();
            builder.Append(jsonSource, 0, prefixLength);

            var numberHasStarted = false;
            var index = prefixLength;
            for (; index < jsonSource.Length; index++)
            {
                var symbol = jsonSource[index];
                if (IsNumber(symbol))
                {
                    if (!numberHasStarted)
                    {
                        builder.Append(WrapValue);
                        numberHasStarted = true;
                    }
                    builder.Append(symbol);
                }
                else
                {
                    if (numberHasStarted)
                    {
                        builder.Append(WrapValue);
                        break;
                    }

                    if (symbol == WrapValue)
                    {
                        Log.Warn($"Cannot wrap JSON value of key {wrapKey} as string, as its value is already represented as a string.");
                        return jsonSource;
                    }

                    builder.Append(symbol);
                }
            }

            if (!numberHasStarted)
            {
                Log.Warn($"Cannot wrap JSON value of key {wrapKey} as string, as its value does not represent number value.");
                return jsonSource;
            }

            // At this point index points at the first character after the digits, so the rest of
            // the text is copied unchanged.
            builder.Append(jsonSource, index, jsonSource.Length - index);

            return builder.ToString();
        }

        /// <summary>
        /// Counts only ASCII 0 to 9; a minus sign or a decimal point is treated as a non-digit.
        /// </summary>
        private static bool IsNumber(char symbol)
        {
            int unicodeSymbolNumber = symbol;
            return unicodeSymbolNumber >= '0' && unicodeSymbolNumber <= '9';
        }

        private static bool ContainsKey(int resolvedKeyIndex)
        {
            return resolvedKeyIndex != IndexNotFound;
        }
    }
}
