/*
 * Exposes the bar timer's BitmapTextNode and three read-only text strings, plain, with days, and
 * with days and hours.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.Timer
{
	public interface IDashesBarTimerView : IPresenterView
	{
		string TimerText { get; }
		string TimerTextDays { get; }
		string TimerTextDaysHours { get; }
		BitmapTextNode TimerTextNode { get; }
	}
}
