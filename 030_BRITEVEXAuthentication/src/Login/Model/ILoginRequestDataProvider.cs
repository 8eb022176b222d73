/*
 * Exposes six read-only strings that describe the client: version, language, time zone, platform,
 * container and market type.
 */
namespace BRITEVEX.Authentication.Login.Model
{
    public interface ILoginRequestDataProvider
    {
        string ClientVersion { get; }

        string ClientLanguage { get; }

        string TimeZone { get; }

        string PlatformType { get; }

        string ContainerType { get; }

        string MarketType { get; }
    }
}
