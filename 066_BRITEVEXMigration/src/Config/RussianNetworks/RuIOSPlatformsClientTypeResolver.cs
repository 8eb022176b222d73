/*
 * Maps a social platform to the client type for the Russian-networks iOS build, covering Ac,
 * StandaloneRuWebFb, Mm, Od, Oc and Vk; any other platform, Fb included, is logged and rejected
 * with InvalidOperationException.
 */
namespace BRITEVEX.Migration.Config.RussianNetworks
{
    using System;
    using SF.Common.Env;
    using XLog;

    public class RuIOSPlatformsClientTypeResolver : IPlatformsClientTypeResolver
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RuIOSPlatformsClientTypeResolver");

        public PlatformsClientType Resolve(SocialPlatform socialPlatform)
        {
            switch (socialPlatform)
            {
                // Ac is handled here but not by the Russian Google Play resolver; for example
                // Resolve(SocialPlatform.Ac) gives RussianAppleSignIn, named "PLTF RU Apple Sign
                // in" in the table.
                case SocialPlatform.Ac:
                    return PlatformsClientType.RussianAppleSignIn;
                case SocialPlatform.StandaloneRuWebFb:
                    return PlatformsClientType.RussianAppleStandalone;
                case SocialPlatform.Mm:
                    return PlatformsClientType.RussianAppleMm;
                case SocialPlatform.Od:
                    return PlatformsClientType.RussianAppleOd;
                case SocialPlatform.Oc:
                    return PlatformsClientType.RussianAppleOne;
                case SocialPlatform.Vk:
                    return PlatformsClientType.RussianAppleVk;
                default:
                    return ThrowErrorForUnresolvedSocialPlatform(socialPlatform);
            }
        }

        /// <summary>
        /// Declared with a return type so the default branch can return its call, but it always
        /// logs and throws, so no fallback client type exists.
        /// </summary>
        private static PlatformsClientType ThrowErrorForUnresolvedSocialPlatform(SocialPlatform socialPlatform)
        {
            var message = $"Cannot resolve client type for Slotomania Russian Networks IOS by unsupported social platform {socialPlatform}";
            Log.Error(message);
            
            throw new InvalidOperationException(message);
        }
    }
}
