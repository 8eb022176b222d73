/*
 * Supplies the Octopus app id read from dynamic config.
 */
using DynamicConfig;
using BRITEVEX.OctopusAds.Settings;
using XLog;

namespace BRITEVEX.XA.Common.Google.Ads
{
    public class AndroidOctopusSettings: IOctopusSettings
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AndroidOctopusSettings));

        private readonly IDynamicConfig _dynamicConfig;
        private string _appId;

        /// <summary>
        /// The id is fetched on first read and cached. A null result is not cached, so the config
        /// is queried again on the next read.
        /// </summary>
        public string AppId => _appId ?? (_appId = _dynamicConfig.Get<string>("rewarded_videos:octopus_app_id"));

        public AndroidOctopusSettings(IDynamicConfig dynamicConfig)
        {
            _dynamicConfig = dynamicConfig;
        }
    }
}
