// Stand-in for Android.Net.Uri: an immutable URI string.
namespace Android.Net
{
    public partial class Uri : Java.Lang.Object
    {
        private readonly string _value;

        private Uri(string value)
        {
            _value = value;
        }

        /// <summary>
        /// Null gives null; Android throws instead.
        /// </summary>
        public static Uri Parse(string value) => value == null ? null : new Uri(value);

        public override string ToString() => _value;
    }
}
