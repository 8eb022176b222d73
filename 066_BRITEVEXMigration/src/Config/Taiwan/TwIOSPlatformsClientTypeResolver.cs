/*
 * Maps a social platform to the client type for the Taiwanese iOS build, covering Ac,
 * StandaloneRuWebFb, Fb and Oc; any other platform is logged and rejected with
 * InvalidOperationException.
 */
namespace BRITEVEX.Migration.Config.Taiwan
{
    using System;
    using SF.Common.Env;
    using XLog;

    public class TwIOSPlatformsClientTypeResolver : IPlatformsClientTypeResolver
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("TwIOSPlatformsClientTypeResolver");

        public PlatformsClientType Resolve(SocialPlatform socialPlatform)
        {
            switch (socialPlatform)
            {
                // Ac is accepted here but not by the Taiwanese Google Play resolver; for example
                // Resolve(SocialPlatform.Ac) gives TaiwanAppleSignIn, named "PLTF TW Apple Sign
                // in" in the table.
                case SocialPlatform.Ac:
                    return PlatformsClientType.TaiwanAppleSignIn;
                case SocialPlatform.StandaloneRuWebFb:
                    return PlatformsClientType.TaiwanAppleSa;
                case SocialPlatform.Fb:
                    return PlatformsClientType.TaiwanAppleFb;
                case SocialPlatform.Oc:
                    return PlatformsClientType.TaiwanAppleOc;
               default:
                    return ThrowErrorForUnresolvedSocialPlatform(socialPlatform);
            }
        }

        /// <summary>
        /// Typed to return PlatformsClientType so the default branch can return its call; it never
        /// returns normally, because it always throws after logging.
        /// </summary>
        private static PlatformsClientType ThrowErrorForUnresolvedSocialPlatform(SocialPlatform socialPlatform)
        {
            var message = $"Cannot resolve client type for Slotomania Taiwan IOS by unsupported social platform {socialPlatform}";
            Log.Error(message);
            
            throw new InvalidOperationException(message);
        }
    }
}
