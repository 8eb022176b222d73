/*
 * Declares the extended spins tooltip: raises Opened, takes a float x and y position, a price
 * string and an int spins amount, and closes.
 */
using System;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.RegularChallenges.View.ExtraSpinsTooltip
{
	public interface IDashesExtendedSpinsTooltip : IPresenterView
	{
		event Action Opened;
		void SetPosition(float x, float y);
		void SetPrice(string price);
		void SetSpinsAmount(int spinsAmount);
		void CloseTooltip();
	}
}
