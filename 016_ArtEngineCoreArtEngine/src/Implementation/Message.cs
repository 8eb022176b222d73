/*
 * Dictionary-backed data message. A lookup tries the map first, and for an absent key that is not
 * blank it falls back to LinqTreeCore.LinqParse. A stored Func<object> is unwrapped by calling it,
 * and a value of the wrong type counts as not found. The map is the caller's own dictionary, and
 * each instance carries an IsEmpty flag. EmptyMsg is one shared instance whose flag is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core.ArtEngine.Contract;

namespace ArtEngine.Core.ArtEngine.Implementation
{
    public class Message : IDataMessage
    {
        protected readonly Dictionary<string, object> _map;

        static readonly IDataMessage _emptyMsg = new Message(new Dictionary<string, object>() {{"IsEmpty", true}});
        public static IDataMessage EmptyMsg => _emptyMsg;

        public Message(Dictionary<string, object> map)
        {
            _map = map;
            // The caller's dictionary is used directly and gains IsEmpty=false unless it already
            // has that key; changes made through either reference are seen by both.
            if (!_map.ContainsKey("IsEmpty"))
            {
                _map.Add("IsEmpty", false);
            }
        }

        public bool TryGetMessage<T>(string key, out T value)
        {
            value = default(T);
            object obj;

            // try to get value from map
            if (_map.TryGetValue(key, out obj) == false)
            {
                // check empty
                if (string.IsNullOrWhiteSpace(key) == true)
                    return false;

                // try linq
                return LinqTreeCore.LinqParse(key, out value, this);
            }

            // A key stored with a null value counts as found and yields default(T).
            if (obj == null)
                return true;

            if (obj is Func<object>)
            {
                // The function runs on every lookup; a result of another type gives default(T) yet
                // still returns true, unlike a plain stored value of the wrong type.
                var b = ((Func<object>)obj)();
                value = b is T ? (T)b : default(T);
                return true;
            }

            if (obj is T)
                value = (T)obj;
            else
                return false; //if found key, but wrong Type, then return false

            return true;
        }

        public T GetMessage<T>(string key)
        {
            T value;
            if (TryGetMessage(key, out value))
            {
                return value;
            }

            // Throws on a miss and also on a type mismatch, since both make TryGetMessage return
            // false.
            throw new ArtEngineException($"don't found key: \"{key}\"");
        }

        public IEnumerable<KeyValuePair<string, object>> Entries => _map;
        public string Report()
        {
            return string.Join("\n", Entries.Select(e => $"{e.Key} => {e.Value?.ToString()}"));
        }

        public void Update(string key, object value)
        {
            _map[key] = value;
        }
    }
}
