using Odnoklassniki.Api;

namespace Odnoklassniki
{
    /// <summary>
    /// When user logged out of Odnoklassniki this interface should invalidate all grants obtained from the past
    /// login
    /// </summary>
    internal interface IInvalidatingAuthorizationApi : IOdnoklassnikiAuthorizedApi
    {
        /// <summary>
        /// After this call, the grants from the previous login should no longer be used.
        /// </summary>
        void InvalidateAuthorization();
    }
}
