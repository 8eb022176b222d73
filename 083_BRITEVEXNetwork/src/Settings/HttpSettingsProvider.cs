/*
 * Supplies core HTTP settings by asking the fallback factory for the current
 * SlotomaniaHttpSettings on each call and returning its CoreHttpSettings.
 */
using Core.Http;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Network.Settings
{
    public class HttpSettingsProvider : IHttpSettingsProvider
    {
        private readonly FactoryWithFallback<SlotomaniaHttpSettings> _settingsSource;

        public HttpSettingsProvider(FactoryWithFallback<SlotomaniaHttpSettings> settingsSource)
        {
            _settingsSource = settingsSource;
        }

        public HttpSettings GetHttpSettings()
        {
            return _settingsSource.Get().CoreHttpSettings;
        }
    }
}
