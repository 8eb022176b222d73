/*
 * Uploads an image stream and returns a string result.
 */
using System.IO;
using System.Threading.Tasks;

namespace SocialNetwork.Features
{
	public interface ISharePictureFeature
	{
		Task<string> PostPictureToStaging(Stream imageStream);
	}
}
