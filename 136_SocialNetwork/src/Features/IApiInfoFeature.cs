/*
 * Exposes the Api string of the underlying social network.
 */
namespace SocialNetwork.Features
{
	public interface IApiInfoFeature
	{
		string Api { get; }
	}
}
