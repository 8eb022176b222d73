/*
 * Turns a login mode into a client type name by resolving the mode's social platform to a
 * PlatformsClientType with the injected resolver, then looking that type up in the static name
 * table.
 */
namespace BRITEVEX.Migration.Config
{
    using BRITEVEX.Authentication.Model;
    using BRITEVEX.Contracts.Session;
    using BRITEVEX.Migration.Config;

    public class PlatformsClientTypeNameProvider : IClientTypeNameProvider
    {
        private readonly IPlatformsClientTypeResolver _clientTypeResolver;

        public PlatformsClientTypeNameProvider(
            IPlatformsClientTypeResolver clientTypeResolver)
        {
            _clientTypeResolver = clientTypeResolver;
        }

        public string GetClientTypeName(LoginMode mode)
        {
            var clientType = _clientTypeResolver.Resolve(mode.SocialPlatform);

            // A client type with no entry in the table makes this indexer throw
            // KeyNotFoundException; an unsupported platform has already thrown
            // InvalidOperationException in the resolver.
            return PlatformsClientTypeToNameMapping.Map[clientType];
        }
    }
}
