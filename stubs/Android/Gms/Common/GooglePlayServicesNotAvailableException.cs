// Stand-in for Google Play services' Android.Gms.Common.GooglePlayServicesNotAvailableException: the services are
// missing and the player cannot fix it.
namespace Android.Gms.Common
{
    public partial class GooglePlayServicesNotAvailableException : Java.Lang.Exception
    {
        public GooglePlayServicesNotAvailableException(int errorCode) : base($"Google Play services not available ({errorCode})")
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }
}
