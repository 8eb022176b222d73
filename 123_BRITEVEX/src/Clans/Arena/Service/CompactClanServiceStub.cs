/*
 * Always returns an already completed ClanNotFound model without calling any API, and ignores the
 * avatar size.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;

namespace BRITEVEX.Clans.Arena.Service
{
	public class CompactClanServiceStub : ICompactClanService
	{
		public Task<CompactClanModel> GetCompactClanModel(Size avatarSize)
		{
			return Task.FromResult(CompactClanModel.ClanNotFound);
		}
	}
}
