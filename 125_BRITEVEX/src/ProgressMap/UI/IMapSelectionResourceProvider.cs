/*
 * Requests map selection resources, creates the selection popup asynchronously, and creates the
 * rules object.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ProgressMap.UI
{
	public interface IMapSelectionResourceProvider
	{
		void RequestResources();
		Task<MapSelectionPopupBase> CreatePopup(CancellationToken token);

		MapRulesBase CreateRules();
	}
}
