/*
 * Animates the widget's progress bar, jar count and bear character from challenge model updates.
 * It publishes one-time tutorial trigger events when progress thresholds are first reached. Enable
 * takes a snapshot of the model's jars, bar progress, bar size and booster state, and builds a
 * progress animator that reports values through SetPercentProgressValue and calls
 * ProgressUpdateFinished when an animation ends. It also subscribes to raid events that change the
 * bear's mood. A gained jar runs a two-stage sequence: the bar fills to full, then the jar
 * animations play and the bar animates to the new fraction, and updates arriving meanwhile are
 * only recorded. Disable unhooks everything and cancels running animations.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using SF.Common.UI.Controls.V3.Factory;
using SF.Common.UI.Progress;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Timer.Service;
using BRITEVEX.CasinoGuard.Widget.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;
using XLog;
using Math = System.Math;

namespace BRITEVEX.CasinoGuard.Widget.Presenter
{
    public class CasinoGuardWidgetProgressPresenter : PresenterBase<ICasinoGuardProgressView>
    {
        /// <summary>
        /// Duration in milliseconds of each bar animation handed to the animator.
        /// </summary>
        public const int ProgressChangeTimeMs = 1000;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CasinoGuardWidgetProgressPresenter));
        private readonly IProgressAnimatorFactory _progressAnimatorFactory;
        private readonly ICasinoGuardTimeService _timeService;
        private readonly IEventBusService _eventBusService;
        private IProgressAnimator _animator;
        private CancellationTokenSource _stopTokenSource;
        private IDisposable[] _subscriptions;
        /// <summary>
        /// Trigger events not yet published. Each id is removed on its first publish, so each is
        /// sent at most once per Enable, and Enable rebuilds the list.
        /// </summary>
        private List<string> _nonPublishedTutorialEvents;
        private CasinoGuardChallengeRepository _challengeRepository;
        private int _currentJars;
        private double _currentProgress;
        private double _currentProgressSize;
        private bool _boosterActive;
        /// <summary>
        /// True from the start of a jar gain's fill-to-full animation until ShowJarReceived sets
        /// the new jar count; while true, UpdateProgress only records values.
        /// </summary>
        private bool _jarReceivedAnimationActive;
        /// <summary>
        /// Copy of the time service's IsNextRaidTimeKnown, refreshed on each raid event.
        /// </summary>
        private bool _raidIncoming;

        public CasinoGuardWidgetProgressPresenter(PresenterParameters parameters,
            IProgressAnimatorFactory progressAnimatorFactory,
            ICasinoGuardTimeService timeService,
            IEventBusService eventBusService) : base(parameters)
        {
            _progressAnimatorFactory = progressAnimatorFactory;
            _timeService = timeService;
            _eventBusService = eventBusService;
            _stopTokenSource = new CancellationTokenSource();
        }

        public void Enable(CasinoGuardChallengeRepository repository)
        {
            // Clears the previous repository's handler, subscriptions and animator before they are
            // rebuilt.
            Disable();
            
            _challengeRepository = repository;
            _challengeRepository.ModelUpdated += UpdateProgress;
            _subscriptions = new[]
            {
                _eventBusService.SubscribeSimple("CasinoGuard.Topic",
                    "CasinoGuard.RaidAlertShownEvent", UpdateIncomingRaidState),
                _eventBusService.SubscribeSimple("CasinoGuard.Topic",
                    "CasinoGuard.RaidPreventedEvent", UpdateIncomingRaidState),
                _eventBusService.SubscribeSimple("CasinoGuard.Topic",
                    "CasinoGuard.RaidOccurredEvent", UpdateIncomingRaidState),
            };
            _nonPublishedTutorialEvents = new List<string>
            {
                "CasinoGuard.TutorialFirstSpin",
                "CasinoGuard.TutorialCollectPot",
                "CasinoGuard.TutorialCollect3Pots"
            };
            var model = repository.ChallengeModel;
            // Starts at the bar fraction; example: BarProgress 30 of BarSize 120 starts the
            // animator at 0.25.
            _animator = _progressAnimatorFactory.Create(View.GetFramePulse(),
                model.BarProgress / model.BarSize, SetPercentProgressValue, null, ProgressUpdateFinished, false);
            // A fresh source is needed because the Disable call above cancelled the previous one.
            _stopTokenSource?.Dispose();
            _stopTokenSource = new CancellationTokenSource();
            _raidIncoming = _timeService.IsNextRaidTimeKnown;
            _currentJars = model.JarCount;
            _currentProgress = model.BarProgress;
            _currentProgressSize = model.BarSize;
            _boosterActive = model.BoosterSpinCount > 0;
            _jarReceivedAnimationActive = false;
            SetPercentProgressValue(model.BarProgress / model.BarSize);
            View.SetJarsCount(model.JarCount);
            UpdateBearState();
        }

        public void Disable()
        {
            if (_challengeRepository != null)
            {
                _challengeRepository.ModelUpdated -= UpdateProgress;
            }
            _subscriptions.DisposeAll();
            _animator?.Dispose();
            // Cancels jar and bear animations holding this token; an awaiting ShowJarReceived then
            // ends with OperationCanceledException.
            _stopTokenSource?.Cancel();
        }

        private void UpdateIncomingRaidState()
        {
            _raidIncoming = _timeService.IsNextRaidTimeKnown;
            UpdateBearState();
        }

        private void UpdateProgress(CasinoGuardChallengeModel challengeModel)
        {
            UpdateProgress(challengeModel.JarCount, challengeModel.BarProgress, challengeModel.BarSize, challengeModel.BoosterSpinCount > 0);
        }

        /// <summary>
        /// Clamps at 1 so progress past the bar size shows a full bar; example: 150 of 120 shows 1.
        /// </summary>
        private void SetPercentProgressValue(double progress)
        {
            View.SetPercentValue(Math.Min(progress, 1));
        }

        private void UpdateProgress(int jars, double barProgress, double barSize, bool boosterActive)
        {
            // Decided before the stored jar count is overwritten. A booster active before or after
            // this update still gets the booster fill effect.
            var fillJarAnimation = jars > _currentJars;
            var boosterAnimation = _boosterActive || boosterActive;
            // Negative jar counts are stored as 0.
            _currentJars = Math.Max(jars, 0);
            _currentProgress = barProgress;
            _currentProgressSize = barSize;
            _boosterActive = boosterActive;
            // During a jar sequence only the stored values change. ShowJarReceived reads them when
            // it resumes, so the latest update wins.
            if (_jarReceivedAnimationActive)
            {
                return;
            }
            View.StartFillAnimation(boosterAnimation);
            // Example: jars going from 0 to 1 with bar 10 of 100 first animate the bar to 1, and
            // ShowJarReceived later shows one jar and animates to 0.1. Without a jar gain the
            // count is set now and the bar goes straight to 0.1.
            if (fillJarAnimation)
            {
                _jarReceivedAnimationActive = true;
                _animator.Animate(1, ProgressChangeTimeMs);
            }
            else
            {
                View.SetJarsCount(_currentJars);
                _animator.Animate(barProgress / barSize, ProgressChangeTimeMs);
                UpdateBearState();
            }
        }

        /// <summary>
        /// Animator callback, hence async void. It runs after every animation, including the
        /// second-stage one that ShowJarReceived starts, so the tutorial checks below run each
        /// time.
        /// </summary>
        private async void ProgressUpdateFinished()
        {
            View.EndFillAnimation();
            
            if (_jarReceivedAnimationActive)
            {
                try
                {
                    await ShowJarReceived();
                    UpdateBearState();
                }
                catch (OperationCanceledException)
                {
                    Log.Info($"Jar filled animation canceled");
                }
            }

            // Example: one jar publishes the collect-pot trigger; two or more jars with at least
            // 1% bar progress publish the three-pots trigger.
            if (_currentJars == 1)
            {
                PublishTutorialTrigger("CasinoGuard.TutorialCollectPot");
            }

            if (_currentJars >= 2 && _currentProgress / _currentProgressSize >= 0.01)
            {
                PublishTutorialTrigger("CasinoGuard.TutorialCollect3Pots");
            }
        }

        private async Task ShowJarReceived()
        {
            // The flag is cleared between the two jar animations, so an update arriving during the
            // finish animation takes the normal path.
            await View.StartJarFilledAnimation(_stopTokenSource.Token);
            View.SetJarsCount(_currentJars);
            _jarReceivedAnimationActive = false;
            await View.FinishJarFilledAnimation(_stopTokenSource.Token);
            _animator.Animate(_currentProgress / _currentProgressSize, ProgressChangeTimeMs);
        }

        private void UpdateBearState()
        {
            var hasJars = _currentJars > 0;
            // A bar counts as having points from 1% up; example: 1 of 120 is about 0.8% and does
            // not.
            var hasPoints = _currentProgress / _currentProgressSize >= 0.01;
            if (hasJars || hasPoints)
            {
                PublishTutorialTrigger("CasinoGuard.TutorialFirstSpin");
            }

            // The bear sleeps only with no jars, under 1% progress and no known raid. The other
            // moods play only while the stop token is live, so they do not start after Disable.
            if (!hasJars && !hasPoints && !_raidIncoming)
            {
                View.BearSleep();
            }
            else if (_stopTokenSource != null && !_stopTokenSource.IsCancellationRequested)
            {
                // With a raid known, jars give a punch and no jars give stress; without one, jars
                // give a look and no jars (but points) give a yawn.
                if (_raidIncoming)
                {
                    if (hasJars)
                    {
                        View.BearPunch(_stopTokenSource.Token);
                    }
                    else
                    {
                        View.BearStress();
                    }
                }
                else
                {
                    if (hasJars)
                    {
                        View.BearLook(_stopTokenSource.Token);
                    }
                    else
                    {
                        View.BearYawn();
                    }
                }
            }
        }
         
        private void PublishTutorialTrigger(string tutorialId)
        {
            // Ids absent from the pending list, or an empty or null list, count as already
            // published and are skipped.
            if (CheckTutorialPublished(tutorialId)) return;
            _eventBusService.PublishSimple("CasinoGuard.Topic", tutorialId);
            _nonPublishedTutorialEvents.Remove(tutorialId);
        }

        private bool CheckTutorialPublished(string tutorialId)
        {
            return _nonPublishedTutorialEvents.IsNullOrEmpty()
                   || !_nonPublishedTutorialEvents.Contains(tutorialId);
        }

        protected override void OnViewDispose()
        {
            Disable();
            // Disposed only here and when Enable replaces the source; Disable only cancels it.
            _stopTokenSource?.Dispose();
            base.OnViewDispose();
        }
    }
}
