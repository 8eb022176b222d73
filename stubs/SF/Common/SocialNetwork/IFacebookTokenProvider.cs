// Stand-in for the framework's SF.Common.SocialNetwork.IFacebookTokenProvider, which 070's FacebookTokenProvider
// implements: the Facebook sign-in's tokens (the access token, or the OpenID token of a limited login) that the
// Facebook login step puts in and the register and connect calls send.
namespace SF.Common.SocialNetwork
{
    public interface IFacebookTokenProvider
    {
        string AccessToken { get; set; }
        string AuthorizationToken { get; set; }
    }
}
