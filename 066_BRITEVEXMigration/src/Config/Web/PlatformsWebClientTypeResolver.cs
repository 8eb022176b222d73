/*
 * Maps a social platform to a web client type, mixing regions in one switch. Mm, Od and Vk give
 * Russian web types, Yj gives the Japanese web type, Spil gives its own type, and
 * StandaloneRuWebFb and Oc share one type. Any other platform, Fb and Ac included, is logged and
 * rejected with InvalidOperationException.
 */
namespace BRITEVEX.Migration.Config.Web
{
    using System;
    using SF.Common.Env;
    using BRITEVEX.Migration.Config;
    using XLog;

    public class PlatformsWebClientTypeResolver : IPlatformsClientTypeResolver
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("PlatformsWebClientTypeResolver");
        
        public PlatformsClientType Resolve(SocialPlatform socialPlatform)
        {
            switch (socialPlatform)
            {
                case SocialPlatform.Mm:
                    return PlatformsClientType.RussianWebMm;
                case SocialPlatform.Od:
                    return PlatformsClientType.RussianWebOd;
                        
                // The two case labels fall through to one return, so the resulting client type
                // does not tell these two platforms apart.
                case SocialPlatform.StandaloneRuWebFb:
                case SocialPlatform.Oc:
                    return PlatformsClientType.StandaloneRuWebOneConnect;
                case SocialPlatform.Spil:
                    return PlatformsClientType.SpilWeb;
                    
                case SocialPlatform.Vk:
                    return PlatformsClientType.RussianWebVk;
                    
                case SocialPlatform.Yj:
                    return PlatformsClientType.JapaneseYjWeb;
                default:
                    return ThrowErrorForUnresolvedSocialPlatform(socialPlatform);
            }
        }

        /// <summary>
        /// Declared with a return type so the switch default can return its call, but it always
        /// logs at error level and throws, so Resolve never yields a fallback type.
        /// </summary>
        private static PlatformsClientType ThrowErrorForUnresolvedSocialPlatform(SocialPlatform socialPlatform)
        {
            var message = $"Cannot resolve client type for Platforms by unsupported social platform {socialPlatform}.";
            Log.Error(message);
            
            throw new InvalidOperationException(message);
        }
    }
}
