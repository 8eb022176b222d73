/*
 * App identity, keys and browser view settings consumed by the authentication code.
 */
namespace Odnoklassniki.Api.Settings
{
    public interface IOdnoklassnikiSettings
    {
        string AppId { get; }
        string PublicKey { get; }
        string PrivateKey { get; }
        IViewSettings BrowserViewSettings { get; }
    }
}
