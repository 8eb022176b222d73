/*
 * Contract for Google Play services: checks availability, reads the ad-tracking limit and gets
 * advertising ID info.
 */
using System.Threading.Tasks;

namespace BRITEVEX.XA.Common.Google
{
    public interface IGooglePlayServices
    {
        bool IsLimitAdTrackingEnabled { get; }

        Task<GoogleAdvertisingIdInfo> GetAdvertisingIdInfo();

        int IsGooglePlayServicesAvailable();

        bool CheckAvailability();
    }
}
