/*
 * Adds the super dash view's AbstractNode and removes it with no argument.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Dashes.SuperChallenges.View
{
	public interface IDashesSuperChallengesArenaHolder
	{
		void AddSuperDashView(AbstractNode view);
		void RemoveSuperDashView();
	}
}
