/*
 * Reports conversions to Google AdWords conversion tracking, using the conversion id and sale
 * label held in AdWordsSettings. The constructor turns off automated usage reporting for that
 * conversion id before any tracking happens. TrackSale goes through Track, which logs the call and
 * hands it to AdWordsConversionReporter.
 */
namespace BRITEVEX.XA.Common.Google
{

	using XLog;
	using global::Android.Content;
	using global::Android.Gms.Common;
	using System;
	using Com.Google.Ads.Conversiontracking;
	using global::BRITEVEX.Analytics.AdWords;

	public class GoogleAdWords : IAdWords
	{
		protected static readonly Logger Log = LogManager.Default.GetLogger("GoogleAdWords");

		private readonly Context _context;
		private readonly AdWordsSettings _settings;

		public GoogleAdWords(Context context, AdWordsSettings settings)
		{
			_context = context;
			_settings = settings;
			AdWordsAutomatedUsageReporter.DisableAutomatedUsageReporting(_context, settings.ConversionId);
		}

		public string SdkVersion => "telrania-sdk-a-v2.2.4";

		public void TrackInstall()
		{
		}

		public void TrackSale(string value)
		{
			// Sales are always reported with isRepeatable set to true.
			Track(_settings.ConversionId, _settings.SaleLabel, value, true);
		}

		public void Track(string id, string label, string value, bool isRepeatable)
		{
			try
			{
                Log.Info($"Tracking GoogleAdWords converstion [id: {id}, label: {label}, value: {value}]");

                AdWordsConversionReporter.ReportWithConversionId(
                    context: _context,
                    conversionId: id,
                    label: label,
                    value: value,
                    isRepeatable: isRepeatable);
            }
			catch (Exception ex)
			{
				Log.Error("Tracking GoogleAdwords conversion is failed", ex);
			}
		}
	}
}
