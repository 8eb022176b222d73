using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Gms.Common;
using BRITEVEX.Analytics.AdWords;
using BRITEVEX.OctopusAds.Service;
using BRITEVEX.XA.Common.Google;
using Com.Google.Ads.Conversiontracking;
using Com.Telrania.Sdk.Mediation;
using DynamicConfig;
using SF.Common.Env;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// 134's Google Play services in the started program: the advertising id and limit-ad-tracking read through the
    /// Play services (stand-in) into the device's ids, AdWords conversions, and the rewarded video mediation service
    /// started on the mediation SDK through its binding.
    /// </summary>
    [Collection("App")]
    public sealed class XACommonGoogleTests : IDisposable
    {
        /// <summary>
        /// Not readonly: the first test disposes this app and assigns a restarted one.
        /// </summary>
        private TestApp _app;

        public XACommonGoogleTests()
        {
            // Reset before TestApp.Start so values left by an earlier test never reach the new
            // app.
            PlayServicesStandIn.Reset();
            AdWordsStandIn.Reset();
            NorneniaStandIn.Reset();
            _app = TestApp.Start();
        }

        [Fact]
        public async Task The_advertising_id_and_limit_ad_tracking_come_from_play_services_into_the_device_ids()
        {
            PlayServicesStandIn.AdvertisingId = "38400000-8cf0-11bd-b23e-10b96e40000d";
            PlayServicesStandIn.LimitAdTracking = true;
            // The device's ids are filled once, when first made, and the login makes them at start: the app starts again
            // on a device whose play services have the id.
            _app.Dispose();
            // Reassigned so Dispose tears down this second app and not the already disposed first
            // one.
            _app = TestApp.Start();
            var playServices = _app.Resolve<IGooglePlayServices>();

            var info = await playServices.GetAdvertisingIdInfo();

            Assert.Equal("38400000-8cf0-11bd-b23e-10b96e40000d", info.Id);
            Assert.True(info.IsLimitAdTrackingEnabled);
            // The service's own flag agrees with the info it returned.
            Assert.True(playServices.IsLimitAdTrackingEnabled);
            var ids = _app.Resolve<IDeviceIdentification>();
            Assert.Equal("38400000-8cf0-11bd-b23e-10b96e40000d", ids.IdForAdvertiser);
            Assert.Equal("38400000-8cf0-11bd-b23e-10b96e40000d", ids.AdvertisingId);
            // The Udid is only checked for presence; its value is not compared with the
            // advertising id.
            Assert.NotNull(ids.Udid);
        }

        [Fact]
        public async Task Without_usable_play_services_the_id_is_empty_and_tracking_not_limited()
        {
            PlayServicesStandIn.LimitAdTracking = true;
            // A version-update-required result counts as unusable, so the id is empty and tracking
            // not limited even though LimitAdTracking is true.
            PlayServicesStandIn.Availability = ConnectionResult.ServiceVersionUpdateRequired;
            var playServices = _app.Resolve<IGooglePlayServices>();

            var info = await playServices.GetAdvertisingIdInfo();

            Assert.Equal(string.Empty, info.Id);
            Assert.False(info.IsLimitAdTrackingEnabled);
            // CheckAvailability runs on the host's thread through Host.Run, like the app's other
            // view-side calls.
            Assert.False(_app.Host.Run(playServices.CheckAvailability));
        }

        [Fact]
        public void A_sale_is_reported_with_the_configured_conversion_id_and_label()
        {
            var config = _app.Resolve<DynamicConfigStore>();
            config.Set("adwords:enabled", true);
            config.Set("adwords:conversion_id", "951");
            config.Set("adwords:payment_label", "sale-label");

            _app.Resolve<IAdWords>().TrackSale("4.99");

            var conversion = Assert.Single(AdWordsStandIn.Conversions);
            // The sale's value is passed through as the text given, and the conversion is marked
            // repeatable.
            Assert.Equal(("951", "sale-label", "4.99", true), (conversion.ConversionId, conversion.Label, conversion.Value, conversion.IsRepeatable));
            // Usage reporting is turned off for the configured conversion id.
            Assert.Contains("951", AdWordsStandIn.UsageReportingDisabledFor);
        }

        [Fact]
        public void Nothing_is_reported_when_adwords_is_off()
        {
            // Without adwords:enabled, the resolved IAdWords is AdWordsStub even with a conversion
            // id set, so neither call records a conversion.
            _app.Resolve<DynamicConfigStore>().Set("adwords:conversion_id", "951");

            var adWords = _app.Resolve<IAdWords>();
            adWords.TrackSale("4.99");
            adWords.Track("951", "install", "1", false);

            Assert.IsType<AdWordsStub>(adWords);
            Assert.Empty(AdWordsStandIn.Conversions);
        }

        [Fact]
        public void The_mediation_sdk_starts_with_the_player_and_restricted_consent_until_personalized_ads_are_enabled()
        {
            _app.Resolve<DynamicConfigStore>().Set("rewarded_videos:octopus_app_id", "octo-app");
            var service = _app.Resolve<IOctopusAdsService>();

            // The player answered the personalized-ads popup, but is not in the segment that is asked.
            service.Initialize(new OctopusAdsUserData
            {
                UserId = "7", JobId = "42", PersonalizedAdsEnabled = true, PersonalizedAdsPopupShown = true, PersonalAdsSegmentEnabled = false
            });

            Assert.True(service.IsInitialized);
            // PersonalizedAdsEnabled is true, but with PersonalAdsSegmentEnabled false the SDK
            // still starts with RESTRICTED consent.
            Assert.Equal(("octo-app", "7", "RESTRICTED"), (NorneniaStandIn.AppId, NorneniaStandIn.UserId, NorneniaStandIn.PrivacyConsent));
            Assert.Equal("42", NorneniaStandIn.CustomProperties["JobId"]);
            // Initialization registers exactly one listener on the SDK.
            Assert.Equal(1, NorneniaStandIn.ListenerCount);

            // UpdateConsent switches the consent both ways: true gives NON_RESTRICTED, false gives
            // RESTRICTED again.
            service.UpdateConsent(true);
            Assert.Equal("NON_RESTRICTED", NorneniaStandIn.PrivacyConsent);
            service.UpdateConsent(false);
            Assert.Equal("RESTRICTED", NorneniaStandIn.PrivacyConsent);
        }

        public void Dispose()
        {
            _app.Dispose();
            PlayServicesStandIn.Reset();
            AdWordsStandIn.Reset();
            NorneniaStandIn.Reset();
        }
    }
}
