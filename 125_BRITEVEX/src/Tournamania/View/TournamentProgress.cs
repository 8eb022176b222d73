/*
 * Drives a tournament countdown label and a progress element from the remaining time and total
 * duration that are passed to Update on each call. Update caches the last drawn value and the last
 * reported value, and resets both when the duration changes. It redraws the text and colour only
 * when the remaining time moves, and it can report whole seconds through an optional callback.
 */
using System;
using Monosyne;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;

namespace BRITEVEX.Tournamania.View
{
	public class TournamentProgress
	{
		private readonly BitmapTextNode _timerTxt;
		private readonly AbstractNode _progressElement;
		private readonly bool _isNarrowScene;

		private static readonly Color Red = new Color(new ColorF(0.78f, 0.00f, 0.00f, 1f));
		private static readonly Color Orange = new Color(new ColorF(0.90f, 0.80f, 0.00f, 1f));
		private static readonly Color Green = new Color(new ColorF(0.09f, 0.99f, 0.00f, 1f));

		/// <summary>
		/// A zero value means nothing has been drawn or reported yet, so a remaining time of zero
		/// also forces the next call to act again.
		/// </summary>
		private TimeSpan _prevVal;
		private TimeSpan _prevValForEvent;
		private TimeSpan _duration;

		public TournamentProgress(BitmapTextNode timerTxt, AbstractNode progressElement, bool isNarrowScene = false)
		{
			_timerTxt = timerTxt;
			_progressElement = progressElement;
			_isNarrowScene = isNarrowScene;
		}

		public void Update(TimeSpan timeToFinish, TimeSpan duration, Action<int> onSecondChange = null)
		{
			if (duration != _duration)
			{
				_duration = duration;
				_prevVal = default(TimeSpan);
				_prevValForEvent = default(TimeSpan);
			}
			
			// Reports only after the time has dropped more than one second since the last report.
			// From 30.0 s, a value of 29.0 s does not fire but 28.9 s does, passing 28. A zero or
			// negative time updates the cache but is never reported.
			if (_prevValForEvent == default(TimeSpan) || _prevValForEvent.TotalSeconds - timeToFinish.TotalSeconds > 1)
			{
				_prevValForEvent = timeToFinish;
				if (onSecondChange != null && _prevValForEvent.Ticks > 0)
				{
					onSecondChange((int) timeToFinish.TotalSeconds);
				}
			}
			if (_prevVal == default(TimeSpan) || Math.Abs(_prevVal.TotalMilliseconds - timeToFinish.TotalMilliseconds) > 0.5)
			{
				_prevVal = timeToFinish;
				if (_isNarrowScene && timeToFinish.Hours > 0)
				{
					_timerTxt.TextLineRenderer.Text = timeToFinish.ToString(@"hh\:mm\:ss");
					_timerTxt.TextRenderer.HorizontalAlignment = HAlignment.Center;
				}
				else if(timeToFinish.TotalSeconds > 10)
				{
					TimeFormatComfortable(timeToFinish);
				}
				else
				{
					// Ten seconds or less shows only the seconds, left aligned: exactly 10 s gives
					// "10", "07" becomes "7", and "00" is written as "0" because trimming it would
					// leave nothing.
					_timerTxt.TextRenderer.HorizontalAlignment = HAlignment.Left;
					var seconds = timeToFinish.ToString("ss");
					if (seconds != "00")
					{
						_timerTxt.TextLineRenderer.Text = seconds.TrimStart('0');
					}
					else
					{
						_timerTxt.TextLineRenderer.Text = "0";
					}
				}
				// This is the share of the duration already elapsed, clamped to 0..1. With 30 s
				// left of 100 s it is 0.7, which is not below 0.7, so the element turns orange.
				var valueWithCorrectGlobalPos = MathHelper.Clamp(1f - (float)(timeToFinish.Ticks) / duration.Ticks, 0f, 1f);

				// Only a ProgressBarNode gets the numeric value; any other node still gets the
				// colour.
				var progressBar = _progressElement as ProgressBarNode;
				if (progressBar != null)
				{
					progressBar.Numeric.Value = valueWithCorrectGlobalPos;
				}
				if (valueWithCorrectGlobalPos < 0.7)
				{
					_progressElement.TransformModel.Color = Green;
				}
				else if (valueWithCorrectGlobalPos < 0.9)
				{
					_progressElement.TransformModel.Color = Orange;
				}
				else
				{
					_progressElement.TransformModel.Color = Red;
				}
			}
		}
		

		/// <summary>
		/// Narrow scenes whose hours component is non-zero are handled before this method is
		/// reached.
		/// </summary>
		private void TimeFormatComfortable(TimeSpan time)
		{
			if (_isNarrowScene)
			{
				_timerTxt.TextLineRenderer.Text = time.ToString(@"mm\:ss");
				_timerTxt.TextRenderer.HorizontalAlignment = HAlignment.Left;
			}
			else
			{
				_timerTxt.TextLineRenderer.Text = time.ToString(@"hh\:mm\:ss");
				_timerTxt.TextRenderer.HorizontalAlignment = HAlignment.Center;
			}
		}
	}
}
