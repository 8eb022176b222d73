// Stand-in for Android.Telephony.PhoneType: the kind of radio a TelephonyManager reports (None on a device
// without a phone radio, such as most tablets).
namespace Android.Telephony
{
    public enum PhoneType
    {
        None = 0,
        Gsm = 1,
        Cdma = 2,
        Sip = 3
    }
}
