/*
 * Maps a social platform to the client type for the Japanese Android Google Play build, handling
 * only Fb, Oc and StandaloneRuWebFb; any other platform is logged and rejected with
 * InvalidOperationException.
 */
namespace BRITEVEX.Migration.Config.Japan
{
    using System;
    using SF.Common.Env;
    using XLog;

    public class JpGooglePlatformsClientTypeResolver : IPlatformsClientTypeResolver
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("JpGooglePlatformsClientTypeResolver");

        public PlatformsClientType Resolve(SocialPlatform socialPlatform)
        {
            switch (socialPlatform)
            {
                case SocialPlatform.Fb:
                    return PlatformsClientType.JapaneseAndroidGoogleFb;
                case SocialPlatform.Oc:
                    return PlatformsClientType.JapaneseAndroidGoogleOne;
                case SocialPlatform.StandaloneRuWebFb:
                    return PlatformsClientType.JapaneseAndroidGoogleStandalone;
                default:
                    return ThrowErrorForUnresolvedSocialPlatform(socialPlatform);
            }
        }

        /// <summary>
        /// Declared to return PlatformsClientType so the switch default can return its call, but it
        /// always throws; for example SocialPlatform.Ac, which this resolver does not list, ends
        /// here.
        /// </summary>
        private static PlatformsClientType ThrowErrorForUnresolvedSocialPlatform(SocialPlatform socialPlatform)
        {
            var message = $"Cannot resolve client type for Slotomania Japan GooglePlay by unsupported social platform {socialPlatform}";
            Log.Error(message);
            
            throw new InvalidOperationException(message);
        }
    }
}
