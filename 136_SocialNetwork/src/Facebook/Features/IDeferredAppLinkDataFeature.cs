using System.Threading.Tasks;

namespace SocialNetwork.Facebook.Features
{
	/// <summary>
	/// A Feature that allows retrieval of deferred app link data.
	/// </summary>
	public interface IDeferredAppLinkDataFeature
	{
		/// <summary>
		/// Returns the link data as a string for the caller to parse.
		/// </summary>
		Task<string> FetchDeferredAppLinkData();
	}
}
