using System.Collections.Generic;
using System.Threading.Tasks;

namespace SocialNetwork.Features
{
	/// <summary>
	/// Posts Open Graph stories through the native share dialog; the bool is the dialog's result.
	/// </summary>
	public interface IPostOgFeature
	{
		/// <summary>
		/// See https://developers.facebook.com/docs/sharing/dialogs#customStories
		/// </summary>
		Task<bool> PostOgViaDialog(string ogAction, Dictionary<string, string> ogStoryParams, string ogObject);

		/// <summary>
		/// See https://developers.facebook.com/docs/sharing/dialogs#customStories
		/// Note that the ogUrl MUST BE SIGNED using https://developers.facebook.com/docs/games/services/sharedsecret
		/// </summary>
		Task<bool> PostOgViaDialog(string ogAction, string ogUrl, string ogObject);
	}
}
