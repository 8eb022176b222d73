/*
 * Takes the bar timer's AbstractNode and removes it again without needing it passed back.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Dashes.Bar.View.Timer
{
	public interface IDashesBarTimerArenaHolder
	{
		void AddDashesBarTimerView(AbstractNode view);
		void RemoveDashesBarTimerView();
	}
}
