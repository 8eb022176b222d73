/*
 * Wraps the User extension conversion in an instance method, passing the given token along with an
 * empty avatar URL.
 */
using Odnoklassniki.Api.Model;
using SocialNetwork.Features;

namespace SocialNetwork.Odnoklassniki.Utils
{
	public class OdnoklassnikiUserConverter
	{
		public SocialNetworkUser Convert (User user, string accessToken)
    {
      return user.ToSocialNetworkUser (accessToken, string.Empty);
    }
	}
}
