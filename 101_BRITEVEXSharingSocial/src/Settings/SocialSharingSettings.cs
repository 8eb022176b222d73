/*
 * Reads the redirector base URL once from dynamic configuration when constructed;
 * SocialSharingService builds each share link on it.
 */
using DynamicConfig;

namespace BRITEVEX.Sharing.Social.Settings
{
    public class SocialSharingSettings
    {
        public readonly string RedirectorUrl;

        public SocialSharingSettings(IDynamicConfig dynamicConfig)
        {
            RedirectorUrl = dynamicConfig.Get<string>("redirector:redirect_url");
        }
    }
}
