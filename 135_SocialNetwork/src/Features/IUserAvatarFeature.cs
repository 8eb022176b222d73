namespace SocialNetwork.Features
{
    /// <summary>
    /// Returns Uri for avatar with specified params
    /// </summary>
    /// <param name="id">Social Network User Id</param>
    /// <param name="width">desirable avatar width</param>
    /// <param name="height">desirable avatar height</param>
    /// <returns>Avatar Uri</returns>
    public delegate string UserAvatarUriDelegate(string id, int width, int height);

    /// <summary>
    /// Feature exposing a delegate that builds avatar URIs for a requested size.
    /// </summary>
    public interface IUserAvatarFeature
    {
        /// <summary>
        /// Callers can keep this delegate and call it for many users without fetching the feature
        /// again.
        /// </summary>
        UserAvatarUriDelegate GetUserAvatarUriDelegate { get; }
    }
}
