/*
 * Adds the regular dashes view's AbstractNode and removes it with no argument.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Dashes.RegularChallenges.View.Arena
{
	public interface IDashesRegularChallengesArenaHolder
	{
		void AddRegularDashesView(AbstractNode view);
		void RemoveRegularDashesView();
	}
}
