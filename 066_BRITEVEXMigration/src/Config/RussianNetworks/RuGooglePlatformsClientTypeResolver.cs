/*
 * Maps a social platform to the client type for the Russian-networks Android Google Play build,
 * covering StandaloneRuWebFb, Mm, Od, Oc and Vk; any other platform, Fb and Ac included, is logged
 * and rejected with InvalidOperationException.
 */
namespace BRITEVEX.Migration.Config.RussianNetworks
{
    using System;
    using SF.Common.Env;
    using XLog;

    public class RuGooglePlatformsClientTypeResolver : IPlatformsClientTypeResolver
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RuGooglePlatformsClientTypeResolver");

        public PlatformsClientType Resolve(SocialPlatform socialPlatform)
        {
            switch (socialPlatform)
            {
                // StandaloneRuWebFb maps to the standalone client type, whose name in the table
                // ends in SA.
                case SocialPlatform.StandaloneRuWebFb:
                    return PlatformsClientType.RussianAndroidGoogleStandalone;
                case SocialPlatform.Mm:
                    return PlatformsClientType.RussianAndroidGoogleMm;
                case SocialPlatform.Od:
                    return PlatformsClientType.RussianAndroidGoogleOd;
                case SocialPlatform.Oc:
                    return PlatformsClientType.RussianAndroidGoogleOne;
                case SocialPlatform.Vk:
                    return PlatformsClientType.RussianAndroidGoogleVk;
                default:
                    return ThrowErrorForUnresolvedSocialPlatform(socialPlatform);
            }
        }

        /// <summary>
        /// Typed to return PlatformsClientType only so the default branch can return its call; it
        /// logs at error level and always throws, so Resolve never returns a fallback value.
        /// </summary>
        private static PlatformsClientType ThrowErrorForUnresolvedSocialPlatform(SocialPlatform socialPlatform)
        {
            var message = $"Cannot resolve client type for Slotomania RussianNetworks GooglePlay by unsupported social platform {socialPlatform}";
            Log.Error(message);
            
            throw new InvalidOperationException(message);
        }
    }
}
