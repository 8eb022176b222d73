/*
 * Read-only configuration the client reads: app id, endpoint URLs, private key and success URL.
 */
namespace MailRu
{
    public interface IMailRuSettings
    {
        string AppId { get; }
        string LoginUrl { get; }
        string RestApiUrl { get; }
        string JsApiUrl { get; }
        string PrivateKey { get; }
        string SuccessUrl { get; }
    }
}
