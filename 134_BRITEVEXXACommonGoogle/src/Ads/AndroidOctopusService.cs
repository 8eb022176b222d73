/*
 * Adapts the Nornenia mediation SDK to the OctopusAdsServiceBase contract on Android. Initialize
 * first starts the SDK with the activity, the app id from settings and the user id, and registers
 * the state notifier as the SDK's ads listener; only then does base initialization run. The other
 * overrides forward showing, load checks, the segmentation property, server callback data and
 * consent to static Nornenia calls.
 */
using System.Collections.Generic;
using Android.App;

#pragma warning disable 618

using XLog;

using Com.Telrania.Sdk.Mediation;
using Newtonsoft.Json;
using BRITEVEX.OctopusAds.Service;
using BRITEVEX.OctopusAds.Settings;

namespace BRITEVEX.XA.Common.Google.Ads
{
    public class AndroidOctopusService : OctopusAdsServiceBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AndroidOctopusService));

        private readonly Activity _activity;
        private readonly IOctopusSettings _settings;

        public AndroidOctopusService(Activity activity, IOctopusAdsStateNotifier videoStateNotifier, IOctopusSettings settings)
            : base(videoStateNotifier)
        {
            _activity = activity;
            _settings = settings;
        }

        public override void Initialize(OctopusAdsUserData segmentUserData)
        {
            // The SDK is set up before base.Initialize runs, so any override invoked from the base
            // finds Nornenia already initialised.
            ConfigureOctopusSdk(segmentUserData);
            base.Initialize(segmentUserData);
        }

        private void ConfigureOctopusSdk(OctopusAdsUserData segmentUserData)
        {

            Log.Info($"Initialize Octopus {Nornenia.NorneniaSdkVersion} with {_settings.AppId}");

            // Consent starts as Restricted here and stays that way until SetConsent changes it.
            Nornenia.Init(_activity, _settings.AppId, segmentUserData.UserId, Nornenia.PrivacyConsent.Restricted);

            // The listener is registered only when the injected notifier is an
            // AndroidOctopusVideoAdsStateNotifier, because for any other type the as-cast yields
            // null.
            Nornenia.AddAdsManagerListener(VideoStateNotifier as AndroidOctopusVideoAdsStateNotifier);
        }

        protected override void ShowOctopusRewardedVideo(string placementName)
        {
            Nornenia.ShowRewardedVideo(placementName);
        }

        protected override bool IsVideoLoaded(string placementName)
        {
            var isLoaded = Nornenia.IsLoaded(AdType.RewardedVideo, placementName);
            Log.Info($"IsVideoLoaded {placementName} - {isLoaded}");
            return isLoaded;
        }

        protected override void ConfigureSegmentation(OctopusAdsUserData segmentUserData)
        {
            Log.Info("Set JobId " + segmentUserData.JobId);
            Nornenia.SetCustomProperty("JobId", segmentUserData.JobId);
        }

        protected override void SetAdditionalParams(Dictionary<string, string> additionalParams)
        {
            // The dictionary is sent as a JSON object string; for example, key "k" with value "v"
            // becomes {"k":"v"}.
            var additionalParamsJson = JsonConvert.SerializeObject(additionalParams);
            Nornenia.ServerCallbackData = additionalParamsJson;
        }

        protected override void SetConsent(bool isKnown, bool isRestricted)
        {           
            // Unknown consent counts as restricted. Only isKnown=true with isRestricted=false
            // gives NonRestricted, while isKnown=false gives Restricted whatever isRestricted is.
            if (!isKnown || isRestricted)
            {
                Log.Info("Set consent Restricted");
                Nornenia.SetPrivacyConsent(Nornenia.PrivacyConsent.Restricted);
            }
            else
            {
                Log.Info("Set consent NonRestricted");
                Nornenia.SetPrivacyConsent(Nornenia.PrivacyConsent.NonRestricted);
            }
        }

        public override void TestAllAdNetworks()
        {
        }
        
        public override void Dispose()
        {
        }
    }
}
