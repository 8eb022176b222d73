// Stand-in for Facebook.Common.IFacebookApi, the maker's Graph API contract (framework, not in the tree). Members as 004's AndroidFacebookApi implements them and AndroidFacebook calls them.
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Facebook.Common.Model;

namespace Facebook.Common
{
    public interface IFacebookApi
    {
        Task<FacebookUser> GetMe(string accessToken, string[] userFields, CancellationToken token = default);
        Task<IEnumerable<string>> GetCurrentPermissions(string accessToken, CancellationToken token = default);
        Task<IEnumerable<FacebookFriend>> GetFriends(string accessToken, CancellationToken token = default);
        Task<IEnumerable<FacebookFriend>> GetInvitableFriends(string accessToken, IEnumerable<string> excludedIds, CancellationToken token = default);
        Task<string> PostPictureToStaging(string accessToken, Stream imageStream, CancellationToken token = default);
    }
}
