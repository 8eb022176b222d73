// Stand-in written from the program's callers: Android.Content.TelephonyManager is used here but not held by this program.

namespace Android.Content
{
    public partial class TelephonyManager
    {
        public virtual string DeviceId { get; set; }
        public virtual string NetworkOperatorName { get; set; }
        public virtual global::Android.Telephony.PhoneType PhoneType { get; set; }
    }
}
