/*
 * Declares the mission tooltip: a click event passing the AbstractTouchEvent, calls to show, hide
 * or disable it, set its text, and mark it regular or super.
 */
using System;
using Monosyne.Events;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.MachineIcon.View
{
	public interface IDashesMissionTooltip : IPresenterView
	{
		event Action<AbstractTouchEvent> TooltipClicked;
		void DisableMissionTooltip();
		void ShowMissionTooltip();
		void SetMissionDescription(string description);
		void AsRegularChallenge();
		void AsSuperChallenge();
		void HideMissionTooltip();
	}
}
