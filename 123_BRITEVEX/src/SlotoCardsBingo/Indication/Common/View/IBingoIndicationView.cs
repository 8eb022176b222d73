/*
 * Describes the bingo indication icon: a click event, time-left text, visibility and enabling, a
 * tooltip, and detaching.
 */
using System;

namespace BRITEVEX.SlotoCardsBingo.Indication.Common.View
{

	public interface IBingoIndicationView
	{
		event Action IconClicked;

		void SetTimeLeft(string timeLeft);
		void ShowIcon(bool visible);
		void EnableIcon(bool enable);
		void ShowTooltip();
		void Detach();
	}
}
