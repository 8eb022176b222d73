/*
 * Builds the protocol version string. The constructor starts it as betSystemVersion:2.
 * SetProtocolVersion appends an underscore, then each pair as key:value joined by underscores.
 */
using System.Collections.Generic;
using System.Text;

namespace BRITEVEX.Machines.Slots.Games.Common.ProtocolVersionProvider
{
    public class ProtocolVersionProvider : IProtocolVersionTarget, IProtocolVersionSource
    {
        private const string Formatter = "{0}{1}{2}";
        private const string ParamsDelimeter = "_";
        private const string ValueDelimeter = ":";
        private const string BetSystemVersion = "betSystemVersion";
        public const int SmartBetVersion = 2;
        private string _version;

        public ProtocolVersionProvider()
        {
            var sb = new StringBuilder(100);
            WriteBetSystemVersion(sb, SmartBetVersion);
            _version = sb.ToString();
        }

        /// <summary>
        /// Appends to the current value, so repeated calls accumulate pairs. For example, {x:1,
        /// y:3} on a fresh instance gives betSystemVersion:2_x:1_y:3. A null or empty source leaves
        /// the string unchanged. Pair order follows the dictionary's enumeration.
        /// </summary>
        public void SetProtocolVersion(IReadOnlyDictionary<string, int> source)
        {
            var sb = new StringBuilder(100);
            if (source != null && source.Count > 0)
            {
                sb.Append(_version);
                sb.Append(ParamsDelimeter);
                int i = 0;
                // The index of the last pair; no delimiter is written after that pair.
                int count = source.Count - 1;
                foreach (KeyValuePair<string, int> pair in source)
                {
                    sb.AppendFormat(Formatter, pair.Key, ValueDelimeter, pair.Value);
                    if (i < count) sb.Append(ParamsDelimeter);
                    i++;
                }
                _version = sb.ToString();
            }
        }

        private void WriteBetSystemVersion(StringBuilder sb, int betVersion)
        {
            sb.AppendFormat(Formatter, BetSystemVersion, ValueDelimeter, betVersion);
        }

        public string GetProtocolVersion()
        {
            return _version;
        }
    }
}
