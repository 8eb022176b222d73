/*
 * Combines the icon progress and mission tooltip contracts into one view and adds a Vector2D
 * tooltip position.
 */
using Monosyne;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Events;

namespace BRITEVEX.Dashes.MachineIcon.View
{
	public interface IDashesMachineIcon : IDashesMachineIconProgress, IPresenterView, IDashesMissionTooltip
	{
		Vector2D TooltipPosition { get; }
	}
}
