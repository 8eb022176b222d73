/*
 * Header names map to string values, ignoring case. The indexer and Set both add or replace an
 * entry, reading a missing name gives null, and enumeration yields the stored pairs.
 */
using System.Collections;
using System.Collections.Generic;

namespace System.Net
{
    public class HeaderCollection : IEnumerable<KeyValuePair<string, string>>
    {
        private readonly Dictionary<string, string> _inner = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ICollection<string> AllKeys
        {
            get
            {
                return _inner.Keys;
            }
        }

        public int Count
        {
            get
            {
                return _inner.Count;
            }
        }
        /// <summary>
        /// Reading an absent name returns null instead of throwing, so a header stored with a null
        /// value looks the same as a missing one.
        /// </summary>
        public string this[string name]
        {
            get
            {
                string value;
                if (!_inner.TryGetValue(name, out value))
                {
                    return null;
                }

                return value;
            }
            set
            {
                _inner[name] = value;
            }
        }
        public void Set(string name, string value)
        {
            // Set throws ArgumentNullException for both null and empty names, while the indexer
            // setter does no such check.
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            _inner[name] = value;
        }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return _inner.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _inner.GetEnumerator();
        }
    }
}
