/*
 * Contract that maps a social platform to a platform client type.
 */
using SF.Common.Env;

namespace BRITEVEX.Migration.Config
{
    public interface IPlatformsClientTypeResolver
    {
        PlatformsClientType Resolve(SocialPlatform socialPlatform);
    }
}
