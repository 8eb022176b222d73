/*
 * Turns the two callbacks of a Java link-creation listener into .NET events, and builds AppsFlyer
 * settings for Android from device info. The listener must extend Java.Lang.Object so it can be
 * handed to the Java side. The settings class fixes two device-identifier flags from the vendor
 * type when it is constructed.
 */
using System;
using Com.Appsflyer;
using Java.Lang;
using BRITEVEX.Analytics.AppsFlyer;

namespace BRITEVEX.XA.Common.AppsFlyer
{
    public class OneLinkResponseListener : Java.Lang.Object, CreateOneLinkHttpTask.IResponseListener
    {
        /// <summary>
        /// Both events start with a no-op handler, so the callbacks can raise them without checking
        /// for null.
        /// </summary>
        public event Action<string> LinkGenerationSucceed = _ => { };
        public event Action<string> LinkGenerationFailed = _ => { };

        public void OnResponse(string p0)
        {
            LinkGenerationSucceed(p0);
        }

        public void OnResponseError(string p0)
        {
            LinkGenerationFailed(p0);
        }
    }

    public class AndroidAppsFlyerSettings : AppsFlyerSettings
    {
        public readonly bool SendAndroidId;
        public readonly bool SendIMEI;

        public AndroidAppsFlyerSettings(string appsFlyerKey, string customerUserId, AndroidDeviceInfo deviceInfo) : base(appsFlyerKey, customerUserId)
        {
            // Each flag is true for every vendor type other than the one literal compared here,
            // and is fixed once construction ends.
            SendAndroidId = deviceInfo.VendorType != "Google";
            SendIMEI = deviceInfo.VendorType != "Google";
        }
    }
}
