/*
 * Declares the bar tooltip's presenter view: it raises Scrolling, exposes its UIControlV3, and
 * takes placement, line-count, lock and text calls from its presenter.
 */
using System;
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll
{
	public interface IDashesBarTooltipView : IPresenterView
	{
		event Action Scrolling;
		UIControlV3 View { get; }
		void SetTopPosition();
		void SetBottomPosition();
		void ShowTooltip();
		/// <summary>
		/// Only this member returns a Task, so a caller can await the hide finishing before its
		/// next step.
		/// </summary>
		Task HideTooltip();
		string GetTranslation(string field);
		void NoTooltip();
		void OneLineTooltip();
		void TwoLineTooltip();
		void ThreeLineTooltip();
		void SetLocked(bool isLocked);
		void SetTexts(string[] texts);
		void ShiftPosition();
		void AlignPosition();
	}
}
