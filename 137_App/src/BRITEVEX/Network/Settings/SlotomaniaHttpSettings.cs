using Core.Http;

namespace BRITEVEX.Network.Settings
{
    /// <summary>
    /// The game's HTTP settings as 083's HttpSettingsProvider reads them: the core HTTP settings.
    /// </summary>
    public class SlotomaniaHttpSettings
    {
        public HttpSettings CoreHttpSettings { get; set; }
    }
}
