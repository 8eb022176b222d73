// Stand-in for the framework's AppsFlyer contract (BRITEVEX.Analytics.AppsFlyer): the older short invite link, which
// the platforms make with the same OneLink invite call as the user invite link.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.Analytics.AppsFlyer
{
    public partial interface IAppsFlyer
    {
        /// <summary>The short invite link carrying customData; null when it cannot be made.</summary>
        Task<string> GenerateAnonymUserInviteLink(IDictionary<string, string> customData);
    }

    public abstract partial class AppsFlyerBase
    {
        public virtual Task<string> GenerateAnonymUserInviteLink(IDictionary<string, string> customData) => GenerateUserInviteLink(customData);
    }

    public partial class AppsFlyerStub
    {
        public Task<string> GenerateAnonymUserInviteLink(IDictionary<string, string> customData) => Task.FromResult((string)null);
    }
}
