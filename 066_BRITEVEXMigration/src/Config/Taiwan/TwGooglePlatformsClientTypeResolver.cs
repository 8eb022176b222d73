/*
 * Maps a social platform to the client type for the Taiwanese Android Google Play build, handling
 * only Fb, Oc and StandaloneRuWebFb; any other platform is logged and rejected with
 * InvalidOperationException.
 */
namespace BRITEVEX.Migration.Config.Taiwan
{
    using System;
    using SF.Common.Env;
    using XLog;

    public class TwGooglePlatformsClientTypeResolver : IPlatformsClientTypeResolver
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PlatformsWebClientTypeResolver");

        public PlatformsClientType Resolve(SocialPlatform socialPlatform)
        {
            switch (socialPlatform)
            {
                case SocialPlatform.Fb:
                    return PlatformsClientType.TaiwanAndroidGoogleFb;
                case SocialPlatform.Oc:
                    return PlatformsClientType.TaiwanAndroidGoogleOc;
                // StandaloneRuWebFb maps to the Taiwanese standalone type here too, so the enum
                // name does not restrict it to Russian builds.
                case SocialPlatform.StandaloneRuWebFb:
                    return PlatformsClientType.TaiwanAndroidGoogleSa;
                default:
                    return ThrowErrorForUnresolvedSocialPlatform(socialPlatform);
            }
        }

        /// <summary>
        /// Returns PlatformsClientType only so the switch default can return its call; it logs at
        /// error level and always throws.
        /// </summary>
        private static PlatformsClientType ThrowErrorForUnresolvedSocialPlatform(SocialPlatform socialPlatform)
        {
            var message = $"Cannot resolve client type for Platforms by unsupported social platform {socialPlatform}.";
            Log.Error(message);
            
            throw new InvalidOperationException(message);
        }
    }
}
