/*
 * Adds and removes an AbstractNode; unlike the other arena holders here, removal takes the node to
 * remove.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Dashes.Common.View
{
	public interface IDashesMilestoneProgressArenaHolder
	{
		void AddMilestoneProgressView(AbstractNode view);
		void RemoveMilestoneProgressView(AbstractNode view);
	}
}
