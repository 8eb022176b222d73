/*
 * Holds the application id, private key and the fixed Mail.Ru endpoint URLs that the other classes
 * read through IMailRuSettings.
 */
namespace MailRu
{
    public class MailRuSettings : IMailRuSettings
    {
        public string AppId { get; }
        public string PrivateKey { get; }
        public string LoginUrl { get; } = "https://connect.mail.ru/oauth/authorize";
        public string RestApiUrl { get; } = "https://www.appsmail.ru/platform/api";
        public string JsApiUrl { get; } = "https://www.appsmail.ru/platform/japi";
        public string SuccessUrl { get; } = "https://connect.mail.ru/oauth/success.html";

        /// <summary>
        /// The arguments come in the order privateKey then appId, and both are stored as given
        /// without checks.
        /// </summary>
        public MailRuSettings(string privateKey, string appId)
        {
            PrivateKey = privateKey;
            AppId = appId;
        }
    }
}
