/*
 * Supplies the inner circle benefit models as a list, asynchronously. The cancellation token lets
 * a caller abandon the fetch.
 */
using System.Collections.Generic;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Model;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.Controller
{
	public interface IPlayerProfileInnerCircleBenefitsProvider
	{
		Task<List<PlayerProfileInnerCircleBenefitsModel>> GetBenefitsModels(CancellationToken token);
	}
}
