/*
 * Immutable holder that exposes exactly the values passed to its constructor.
 */
namespace Odnoklassniki.Api.Settings
{
    public class OdnoklassnikiSettings : IOdnoklassnikiSettings
    {
        /// <summary>
        /// publicKey comes before privateKey; both are strings, so passing them in swapped order
        /// compiles without error.
        /// </summary>
        public OdnoklassnikiSettings(string appId, string publicKey, string privateKey, IViewSettings browserViewSettings)
        {
            AppId = appId;
            PublicKey = publicKey;
            PrivateKey = privateKey;
            BrowserViewSettings = browserViewSettings;
        }

        public string AppId { get; }
        public string PrivateKey { get; }
        public string PublicKey { get; }
        public IViewSettings BrowserViewSettings { get; }
    }
}
