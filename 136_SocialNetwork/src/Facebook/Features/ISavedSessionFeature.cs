using System.Threading.Tasks;

namespace SocialNetwork.Facebook.Features
{
	/// <summary>
	/// Lets an externally obtained token be pushed into the SDK session.
	/// </summary>
	public interface ISavedSessionFeature
	{
		/// <summary>
		/// Updates SDK's token.
		/// </summary>
		Task UpdateToken(string accessToken);

		/// <summary>
		/// Loads session saved by SDK.
		/// </summary>
		Task ReloadSavedSession();
	}
}
