/*
 * Maps a social platform to the client type for the Japanese iOS build, covering Ac,
 * StandaloneRuWebFb, Fb and Oc; an unlisted platform is logged at error level and rejected with
 * InvalidOperationException.
 */
namespace BRITEVEX.Migration.Config.Japan
{
    using System;
    using SF.Common.Env;
    using XLog;

    public class JpIOSPlatformsClientTypeResolver : IPlatformsClientTypeResolver
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("JpIOSPlatformsClientTypeResolver");

        public PlatformsClientType Resolve(SocialPlatform socialPlatform)
        {
            switch (socialPlatform)
            {
                // Ac is handled here but not by the Japanese Google Play resolver, so the same
                // platform resolves on one build and throws on the other.
                case SocialPlatform.Ac:
                    return PlatformsClientType.JapaneseAppleSignIn;
                case SocialPlatform.StandaloneRuWebFb:
                    return PlatformsClientType.JapaneseIphoneStandalone;
                case SocialPlatform.Fb:
                    return PlatformsClientType.JapaneseIphoneFb;
                case SocialPlatform.Oc:
                    return PlatformsClientType.JapaneseIphoneOne;
                default:
                    return ThrowErrorForUnresolvedSocialPlatform(socialPlatform);
            }
        }

        /// <summary>
        /// Returns PlatformsClientType only so the default branch can return its call; it never
        /// returns normally.
        /// </summary>
        private static PlatformsClientType ThrowErrorForUnresolvedSocialPlatform(SocialPlatform socialPlatform)
        {
            var message = $"Cannot resolve client type for Slotomania Japan IOS by unsupported social platform {socialPlatform}";
            Log.Error(message);
            
            throw new InvalidOperationException(message);
        }
    }
}
