// Stand-in for Android.OS.BaseBundle, Bundle and PersistableBundle: key/value maps.
using System.Collections.Generic;

namespace Android.OS
{
    public partial class BaseBundle : Java.Lang.Object
    {
        protected readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public virtual bool ContainsKey(string key) => Values.ContainsKey(key);
        public virtual ICollection<string> KeySet() => new List<string>(Values.Keys);
        public virtual Java.Lang.Object Get(string key) => Values.TryGetValue(key, out var value) ? value as Java.Lang.Object ?? new Java.Lang.String(value?.ToString()) : null;
        /// <summary>
        /// A stored value of another type throws InvalidCastException here, where Android logs a
        /// warning and returns the default, 0.
        /// </summary>
        public virtual int GetInt(string key) => Values.TryGetValue(key, out var value) ? (int)value : 0;
        public virtual long GetLong(string key) => Values.TryGetValue(key, out var value) ? (long)value : 0L;
        public virtual string GetString(string key) => Values.TryGetValue(key, out var value) ? value as string : null;
        public virtual void PutInt(string key, int value) => Values[key] = value;
        public virtual void PutLong(string key, long value) => Values[key] = value;
        public virtual void PutString(string key, string value) => Values[key] = value;
    }

    public partial class Bundle : BaseBundle
    {
        public Bundle() { }
        public Bundle(int capacity) { }

        public virtual Bundle GetBundle(string key) => Values.TryGetValue(key, out var value) ? value as Bundle : null;
        public virtual void PutBundle(string key, Bundle value) => Values[key] = value;
        public virtual void PutParcelable(string key, Java.Lang.Object value) => Values[key] = value;
        public virtual void PutAll(Bundle other)
        {
            foreach (var pair in other.Values)
                Values[pair.Key] = pair.Value;
        }
    }

    public partial class PersistableBundle : BaseBundle
    {
    }
}
