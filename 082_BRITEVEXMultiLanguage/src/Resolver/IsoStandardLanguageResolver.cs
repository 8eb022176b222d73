/*
 * Resolves the app's main language once, at construction, and exposes it as an ISO 639-1 code.
 */
using BRITEVEX.Contracts.Settings;
using BRITEVEX.MultiLanguage.API.Resolver;

namespace BRITEVEX.MultiLanguage.Resolver
{
    public class IsoStandardLanguageResolver : IIsoStandardLanguageResolver
    {
        public IsoStandardLanguageResolver(IGlobalAppParams globalAppParams)
        {
            Language = ResolveIsoLanguage(globalAppParams.MainLanguage);
        }

        public string Language { get; }

        private static string ResolveIsoLanguage(string language)
        {
            switch (language)
            {
                // "jp" is a country code, while Japanese in ISO 639-1 is "ja". Any other value,
                // including null, passes through unchanged.
                case "jp":
                    return "ja";
                default:
                    return language;
            }
        }
    }
}
