// Stand-in for AndroidX.Work.Data: the immutable key/value input handed to a worker.
using System.Collections.Generic;

namespace AndroidX.Work
{
    public sealed partial class Data : Java.Lang.Object
    {
        public static readonly Data Empty = new Data(new Dictionary<string, object>());

        private readonly Dictionary<string, object> _values;

        private Data(Dictionary<string, object> values)
        {
            _values = values;
        }

        /// <summary>
        /// Gives a new writable copy each read; androidx.work gives an unmodifiable view that
        /// throws on change.
        /// </summary>
        public IDictionary<string, object> KeyValueMap => new Dictionary<string, object>(_values);

        public string GetString(string key) => _values.TryGetValue(key, out var value) ? value as string : null;

        public int GetInt(string key, int defaultValue) => _values.TryGetValue(key, out var value) && value is int i ? i : defaultValue;

        public long GetLong(string key, long defaultValue) => _values.TryGetValue(key, out var value) && value is long l ? l : defaultValue;

        public bool GetBoolean(string key, bool defaultValue) => _values.TryGetValue(key, out var value) && value is bool b ? b : defaultValue;

        public sealed partial class Builder : Java.Lang.Object
        {
            private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

            public Builder PutString(string key, string value) => Put(key, value);
            public Builder PutInt(string key, int value) => Put(key, value);
            public Builder PutLong(string key, long value) => Put(key, value);
            public Builder PutBoolean(string key, bool value) => Put(key, value);

            /// <summary>
            /// Unlike androidx.work, whose build throws past its serialized size limit, this stub
            /// checks no size.
            /// </summary>
            public Data Build() => new Data(new Dictionary<string, object>(_values));

            private Builder Put(string key, object value)
            {
                // Like androidx.work.Data, a null value removes nothing but stores no entry to read back.
                if (value == null)
                    _values.Remove(key);
                else
                    _values[key] = value;
                return this;
            }
        }
    }
}
