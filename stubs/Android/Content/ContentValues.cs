// Stand-in for Android.Content.ContentValues: the column values of a row handed to a content provider.
using System.Collections.Generic;

namespace Android.Content
{
    public sealed partial class ContentValues : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public int Size() => _values.Count;
        public ICollection<string> KeySet() => new List<string>(_values.Keys);
        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public void Put(string key, string value) => _values[key] = value;
        public void Put(string key, int value) => _values[key] = value;
        public void Put(string key, long value) => _values[key] = value;
        public void Put(string key, bool value) => _values[key] = value;

        public string GetAsString(string key) => _values.TryGetValue(key, out var value) ? value?.ToString() : null;

        /// <summary>
        /// Only a value put as int comes back; Android also converts a stored long or numeric
        /// string, which give null here.
        /// </summary>
        public int? GetAsInteger(string key) =>
            _values.TryGetValue(key, out var value) && value is int i ? i : (int?)null;

        public override string ToString() => string.Join(" ", System.Linq.Enumerable.Select(_values, p => p.Key + "=" + p.Value));
    }
}
