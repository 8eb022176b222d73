// Stand-in for Google Play services' Android.Gms.Common.GooglePlayServicesRepairableException: the services are not
// usable but the player can fix it (install, update, enable).
namespace Android.Gms.Common
{
    public partial class GooglePlayServicesRepairableException : Java.Lang.Exception
    {
        public GooglePlayServicesRepairableException(int connectionStatusCode, string message) : base(message)
        {
            ConnectionStatusCode = connectionStatusCode;
        }

        public int ConnectionStatusCode { get; }
    }
}
