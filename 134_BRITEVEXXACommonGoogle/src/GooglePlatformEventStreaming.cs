/*
 * Sends at most one GCLID event per saved install referrer. SendLimitAdTracking reads the
 * advertising id info and takes the referrer saved by InstallReferrerBroadcastReceiver. It parses
 * gclid and product from the referrer's query string and sends the event only when a gclid is
 * found. The event also carries the app guid, the deeplink and limit-ad-tracking flags, the
 * AdWords SDK version and the package name.
 */
namespace BRITEVEX.XA.Common.Google
{
	using global::BRITEVEX.Analytics;
	using global::BRITEVEX.Analytics.AdWords;
	using global::BRITEVEX.Analytics.EventStreaming.Events;
	using Common;
	using Contracts.Settings;
	using Core.Http;
	using EventStreaming;
	using Shared.Deeplinking;
	using System.Threading.Tasks;
	using global::Android.Content;
	

	public class GooglePlatformEventStreaming : IPlatformEventStreaming
	{
		private readonly Context _context;
		private readonly IEventStreaming _eventStreaming;
		private readonly DeeplinkingService _deeplinkingService;
		private readonly IAdWords _adWords;
		private readonly IAppSettings _settings;
		private readonly IGooglePlayServices _googlePlayServices;
        public GooglePlatformEventStreaming(
			Context context,
			IEventStreaming eventStreaming,
			DeeplinkingService deeplinkingService,
			IAdWords adWords,
			IAppSettings settings,
			IGooglePlayServices googlePlayServices)
		{
			_context = context;
			_eventStreaming = eventStreaming;
			_deeplinkingService = deeplinkingService;
			_adWords = adWords;
			_settings = settings;
			_googlePlayServices = googlePlayServices;
		}

		public async Task SendLimitAdTracking()
		{
		   string gClid = null;
		   string product = null;
		   // Flags go into the event as the strings "1" or "0".
		   string didLaunchDeeplink = _deeplinkingService.DidLaunchDeeplink ? "1" : "0";


            var info = await _googlePlayServices.GetAdvertisingIdInfo();

            // lat is "1" when limit-ad-tracking is on and "0" when it is off.
            var lat = info.IsLimitAdTrackingEnabled ? "1" : "0";
            // The saved referrer is removed as it is read, so a later call sees nothing unless a
            // new broadcast saves it again.
            string installReferrer = InstallReferrerUtil.GetAndRemove(_context);
			
			if (!string.IsNullOrEmpty(installReferrer))
			{
				var dict = UriUtil.ParseQueryString(installReferrer, false);
				if (dict.ContainsKey("gclid"))
				{
					gClid = dict["gclid"];
				}
				if (dict.ContainsKey("product"))
				{
					product = dict["product"];
				}

				// Encoding happens only after parsing, so parsing works on the raw referrer and
				// only the event gets the encoded form.
				installReferrer = UriUtil.Encode(installReferrer, false);
			}

            // No event is sent when there is no referrer, no gclid key, or the gclid is blank or
            // whitespace.
            if (!string.IsNullOrWhiteSpace(gClid))
            {
                _eventStreaming.SendEvent(ES.SmAndroidGclidEvent(
                    gClid, installReferrer, product, _settings.Guid.Value,
                    didLaunchDeeplink, lat,_adWords.SdkVersion,_context.PackageName), false);
            }
        }
	}
}
