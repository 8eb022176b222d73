/*
 * Immutable parameter object that hands the arena view's CoinsNode to the milestones child
 * presenter as CoinsBounds.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.XHunt.Arena.Common
{
	public class XHuntArenaMilestonesParameters
	{
		public ContainerNode CoinsBounds { get; }

		public XHuntArenaMilestonesParameters(
			ContainerNode coinsBounds)
		{
			CoinsBounds = coinsBounds;
		}
	}
}
