namespace SocialNetwork.Permissions
{
    /// <summary>
    /// Permissions that can be granted.
    /// </summary>
    public enum Permission
    {
        /// <summary>
        /// Friends is the first member and therefore the enum default value 0.
        /// </summary>
        Friends, // Your friends
        Sharing, // Posting things on behalf of the user
        Email, // Your email address, whether or not you've verified it
        PublicProfile, // Your public profile
        UserLikes, // The list of things you like on Facebook
        UserGender, // Your gender, as listed in your profile
        /// <summary>
        /// Represents any unrecognized permission; it should never be requested from the network.
        /// </summary>
        Undefined, // default for unknown permissions. Shouldn't be used in facebook calls
        PublishActions, // Facebook's publish_actions
        ReadFriends, // Mail.ru's friend access
        PublishToFeed, // posting to the feed, which Mail.ru counts as always granted
        Unknown, // a Mail.ru permission with no generic counterpart
        UserAbout, // Vkontakte's wall access
        FriendsId = Friends // the friends list's ids, as the mega bonus asks for them
    }
}
