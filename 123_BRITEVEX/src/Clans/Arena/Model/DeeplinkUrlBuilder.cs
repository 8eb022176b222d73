/*
 * Builds a join-clan deeplink by appending the clan id and type as query parameters to the
 * redirect URL, which is read from dynamic config on every call.
 */
using DynamicConfig;

namespace BRITEVEX.Clans.Arena.Model
{
    public class DeeplinkUrlBuilder
    {
        private readonly IDynamicConfig _dynamicConfig;


        public DeeplinkUrlBuilder(IDynamicConfig dynamicConfig)
        {
            _dynamicConfig = dynamicConfig;
        }

        public string BuildJoinClanDeeplinkUrl(string clanId, string clanType)
        {
            var redirectUrl = _dynamicConfig.Get<string>("redirector:redirect_url");
            return $"{redirectUrl}?join_clan_id={clanId}&clan_type={clanType}";
        }
    }
}
