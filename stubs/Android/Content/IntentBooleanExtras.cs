// Stand-in for Android.Content.Intent's and Android.OS.BaseBundle's boolean extras (the rest of both is in
// Context.cs and Bundle.cs): the notification intent and Sony's badge intent carry flags.
namespace Android.OS
{
    public partial class BaseBundle
    {
        public virtual void PutBoolean(string key, bool value) => Values[key] = value;
        public virtual bool GetBoolean(string key, bool defaultValue = false) => Values.TryGetValue(key, out var value) && value is bool b ? b : defaultValue;
    }
}

namespace Android.Content
{
    public partial class Intent
    {
        public virtual Intent PutExtra(string key, bool value)
        {
            (Extras ?? (Extras = new Android.OS.Bundle())).PutBoolean(key, value);
            return this;
        }

        public virtual bool GetBooleanExtra(string key, bool defaultValue) => Extras?.GetBoolean(key, defaultValue) ?? defaultValue;

        public virtual int GetIntExtra(string key, int defaultValue) => Extras != null && Extras.ContainsKey(key) ? Extras.GetInt(key) : defaultValue;
    }
}
