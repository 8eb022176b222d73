/*
 * Extension methods that map Odnoklassniki SDK users and friends to the shared social network
 * models, copying identity and name fields and filling the rest with empty or default values.
 */
using Odnoklassniki.Api.Model;
using SocialNetwork.Features;

namespace SocialNetwork.Odnoklassniki.Utils
{
	public static class UserExtensions
  {
    /// <summary>
    /// Only the id and names are read from the user; location, email, counts, gender and liked
    /// pages get fixed empty or zero defaults, and the caller supplies the token and avatar.
    /// </summary>
    public static SocialNetworkUser ToSocialNetworkUser (this User user, string accessToken, string avatarUrl)
    {
      return new SocialNetworkUser () 
      {
          AccessToken = accessToken,
          City = string.Empty,
          Country = string.Empty,
          Email = string.Empty,
          Id = user.Id,
          Name = user.Name,
          FirstName = user.FirstName,
          LastName = user.LastName,
          FriendsCount = 0,
          FriendsInAppCount = 0,
          Gender = Gender.Unknown,
          LikedPages = new string[]{},
          AvatarUrl = avatarUrl
        };
    }

    /// <summary>
    /// IsAppUser is always false here, and the picture URL is whatever the caller passes.
    /// </summary>
    internal static SocialNetworkFriend ToSocialFriend(this Friend friend, string avatarUrl)
    {
      return new SocialNetworkFriend()
      {  
        FirstName = friend.FirstName,
        LastName = friend.LastName,
        Id = friend.Id,
        PictureUrl = avatarUrl,
        FullName  = friend.Name,
        IsAppUser = false
      };
    }

    /// <summary>
    /// Produces an array of the same length with matching indexes, each entry getting an empty
    /// picture URL; for example, three friends give three results in the same order, and a null
    /// array throws when Length is read.
    /// </summary>
    internal static SocialNetworkFriend[] ToSocialFriends(this Friend[] friends)
    {
      var r = new SocialNetworkFriend[friends.Length];
      for (int i = 0; i < friends.Length; i++)
      {
        var friend = friends[i];
        var fr = friend.ToSocialFriend(string.Empty);
        r [i] = fr;

      }

      return r;
    }
  }
}
