/*
 * Creates one clan user info item asynchronously; the token lets the caller cancel the creation.
 */
using Monosyne;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ProgressMap.UI
{
	public interface IClanUserInfoResourceProvider
	{
		Task<ClanUserInfoBase> CreateUserInfoItem(CancellationToken token);
	}
}
