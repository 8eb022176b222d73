/*
 * Contract for activating one hero by id, tagged with the source that triggered it.
 */
using System.Threading.Tasks;
using BRITEVEX.HeroGameCore.Api.Model;

namespace BRITEVEX.HeroGameCore.Activation
{
	internal interface IHeroGameActivator
	{
		Task<ExternalGameInfo> Activate(int heroId, string activationSource);
	}
}
