/*
 * Fills a progress bar one step at a time, where each step adds 1/_progressSize, and turns on one
 * jackpot marker per step until _progress steps are done. With progressSize 5 and progress 2,
 * AnimateProgress moves the bar to 0.2. Each UpdateProgressStep call then lights marker
 * _progressCounter-1 and advances the counter: the first call lights marker 0 and moves the bar to
 * 0.4, and the second lights marker 1 and stops because the counter is now 3.
 */
using System;
using System.Collections.Generic;
using SF.Common.UI;
using Monosyne;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.Progress;
using SF.Common.UI.Controls.V3.Factory;
using Monosyne.Ext;

namespace BRITEVEX.Pachinko.View.Popups
{
	public class PachinkoBuyPopupProgressAnimator : IDisposable
	{
		private readonly IProgressAnimatorFactory _animatorFactory;
		private readonly List<PachinkoJackpotMarker> _jpMarkers;
		private readonly int _progressSize;
		private readonly int _progress;
		private readonly ProgressBarNode _progressNode;

		private int _progressCounter;
		private IProgressAnimator _progressAnimator;

		public PachinkoBuyPopupProgressAnimator(IProgressAnimatorFactory animatorFactory, List<PachinkoJackpotMarker> jpMarkers, int progressSize, int progress, ProgressBarNode progressNode)
		{
			_animatorFactory = animatorFactory;
			_jpMarkers = jpMarkers;
			_progressSize = progressSize;
			// Clamping keeps every animation target at or below 1.0.
			_progress = Math.Min(progressSize, progress);
			_progressNode = progressNode;
		}

		public void AnimateProgress(IFramePulse framePulse)
		{
			_progressAnimator = _animatorFactory.Create(framePulse, 0d, SetProgressValue, null, UpdateProgressStep, true);
			// When progress is 0 or less, the animator is still created, so Dispose has an object
			// to release, but no step is started.
			if (_progress < 1)
			{
				return;
			}
			_progressCounter++;
			// The first step is passed 50 and every later step 500.
			_progressAnimator.Animate(_progressCounter/(double)_progressSize, 50);
		}

		private void SetProgressValue(double progress)
		{
			_progressNode.Numeric.Value = (float)progress;
		}

		private void UpdateProgressStep()
		{
			// _jpMarkers must contain at least _progress entries, or this index goes out of range.
			_jpMarkers[_progressCounter - 1].TurnOn();
			UpdateProgressStepValue();
		}
		
		private void UpdateProgressStepValue()
		{
			_progressCounter++;

			if (_progressCounter > _progress)
			{
				return;
			}
			
			_progressAnimator.Animate(_progressCounter / (double) _progressSize, 500);
		}

		public void Dispose()
		{
			// DisposeIfNotNull also covers Dispose being called before AnimateProgress has created
			// the animator.
			_progressAnimator.DisposeIfNotNull();
		}
	}
}
