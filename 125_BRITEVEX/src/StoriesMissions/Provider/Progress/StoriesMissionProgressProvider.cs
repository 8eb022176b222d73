/*
 * Tracks mission progress from two event bus messages and reports it through ProgressUpdated. A
 * mission panel message replaces the running total with the progress it carries, while each
 * first-fly watermark landing adds its item count. Both paths clamp the total to the target for
 * display and map the raw total to a step using the configured thresholds. Starting values come
 * from the panel UI config, and Dispose releases both subscriptions.
 */
using System;
using EventBus;
using EventBus.Serializable;
using Monosyne.Ext;
using BRITEVEX.StoriesMissions.Contracts;
using BRITEVEX.StoriesMissions.Model.Panel;
using BRITEVEX.StoriesMissions.Utils;

namespace BRITEVEX.StoriesMissions.Provider.Progress
{
    public class StoriesMissionProgressProvider : IStoriesMissionProgressProvider
    {
        /// <summary>
        /// Starts with an empty handler so it can be raised without a null check. It passes the
        /// clamped progress and the new step, or -1 when the step is unchanged.
        /// </summary>
        public event Action<int, int> ProgressUpdated = (a, b) => { };

        private readonly IDisposable[] _subscriptions;

        private int _progressSize;
        private int[] _progressSteps;
        private int _currentStep;
        private int _currentProgress;

        public StoriesMissionProgressProvider(IEventBusSubscriber eventBusSubscriber, StoriesMissionPanelUiConfig config)
        {
            SetProgressData(config);

            _subscriptions = new IDisposable[]
            {
                eventBusSubscriber.Subscribe<PanelInfoDto>(
                    "BRITEVEX.StoriesMissions", "ShowMissionPanel", OnPanelInfoReceivedHandler),
                ((IEventBusDeserializableSubscriber)eventBusSubscriber).SubscribeDeserializableData<FirstFlyIconWatermarkLandedDto>(
                    "BRITEVEX.IconWatermarks", "FirstFlyIconWatermarkLanded", OnWatermarkLanded)
            };
        }

        public int CurrentStep => _currentStep;

        private void OnWatermarkLanded(FirstFlyIconWatermarkLandedDto dto)
        {
            // Accumulates locally until the next panel message overwrites the total.
            _currentProgress += dto.ItemsAmount;
            UpdateProgress(_currentProgress);
        }

        private void OnPanelInfoReceivedHandler(PanelInfoDto panelInfo)
        {
            _currentProgress = panelInfo.Progress;
            UpdateProgress(panelInfo.Progress);
        }

        private void SetProgressData(StoriesMissionPanelUiConfig config)
        {
            _progressSize = config.TargetProgress;
            _progressSteps = config.ProgressSteps;
            _currentStep = config.InitialStep;
            _currentProgress = config.InitialProgress;
        }

        private void UpdateProgress(int progress)
        {
            var updatedProgress = ProgressCalculator.GetActualProgress(_progressSize, progress);
            // The step uses the raw progress while the event carries the clamped value: with
            // target 100, steps [0, 50, 100] and progress 130, listeners get 100 and step 100, and
            // a later 140 gives step -1.
            var updatedStep = ProgressCalculator.CalculateProgressStep(_progressSteps, progress);
            int newStep = -1;

            if (_currentStep != updatedStep)
            {
                _currentStep = updatedStep;
                newStep = updatedStep;
            }

            ProgressUpdated(updatedProgress, newStep);
        }

        public void Dispose()
        {
            _subscriptions.DisposeAll();
        }

        /// <summary>
        /// Lets the container build an instance from a caller-supplied config while resolving the
        /// event bus subscriber itself.
        /// </summary>
        public delegate StoriesMissionProgressProvider Factory(StoriesMissionPanelUiConfig config);
    }
}
