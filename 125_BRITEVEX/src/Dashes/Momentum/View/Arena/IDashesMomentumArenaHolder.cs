/*
 * Adds the momentum view's AbstractNode and removes it without taking it back.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Dashes.Momentum.View.Arena
{
	public interface IDashesMomentumArenaHolder
	{
		void AddDashesMomentumView(AbstractNode view);
		void RemoveDashesMomentumView();
	}
}
