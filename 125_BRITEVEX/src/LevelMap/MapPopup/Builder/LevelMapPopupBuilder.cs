/*
 * Builds a level map popup by starting the creation of every child view at once, waiting for all
 * of them, and only then attaching each finished view to the popup. The views are attached in the
 * order their creation was started. LevelMapPopupBuilder decides which views to request from the
 * settings and the view model. LevelMapPopupBuildingStrategy holds the shared token, the pending
 * tasks and one deferred include action per view. A fresh strategy is made for each Build call, so
 * its lists never carry views from an earlier build.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BRITEVEX.LevelMap.MapPopup.Contract;
using System.Threading.Tasks;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.LevelMap.Settings;
using XLog;

namespace BRITEVEX.LevelMap.MapPopup.Builder
{
    public class LevelMapPopupBuilder
    {
        private readonly ILevelMapPopupScenesFactory _scenesFactory;
        private readonly ILevelMapSettings           _settings;

        public LevelMapPopupBuilder(ILevelMapPopupScenesFactory scenesFactory, ILevelMapSettings settings)
        {
            _scenesFactory = scenesFactory;
            _settings = settings;
        }

        public async Task Build(ILevelMapPopup popup, LevelMapPopupViewModel popupModel, CancellationToken token)
        {
            // The token given here is the one passed to every factory call made for this popup.
            var strategy = new LevelMapPopupBuildingStrategy(token);
            InitializeComponents(strategy, popupModel);
            
            // If any factory task faults or is cancelled, the await rethrows here and
            // IncludeComponents is never reached, so no view is added to the popup.
            await strategy.WaitComponentsInit();
            
            strategy.IncludeComponents(popup);
        }

        private void InitializeComponents(LevelMapPopupBuildingStrategy strategy, LevelMapPopupViewModel popupModel)
        {
            // The avatar is always requested, and the tutorial is requested only while the
            // onboarding tutorial has not been shown.
            strategy.InitComponent<ILevelMapAvatarView>(_scenesFactory.CreateUserItem, IncludeAvatarAction);

            if (!_settings.IsOnBoardingTutorialShown)
            {
                strategy.InitComponent<ILevelMapOnBoardingView>(_scenesFactory.CreateTutorial, IncludeTutorialAction);
            }

            // In the finish state only the finish view is added, and the return skips both sloto
            // city views. Otherwise the gate and back views are both created through their own
            // factory methods, though they share one view type.
            if (popupModel.IsFinishState)
            {
                strategy.InitComponent<ILevelMapFinishView>(_scenesFactory.CreateFinishMap, IncludeFinishMapAction);
                return;
            }
            
            strategy.InitComponent<ILevelMapSlotoCityView>(_scenesFactory.CreateSlotoCityGate, IncludeSlotoCityGateAction);
            strategy.InitComponent<ILevelMapSlotoCityView>(_scenesFactory.CreateSlotoCityBack, IncludeSlotoCityBackAction);
        }

        private static void IncludeAvatarAction(ILevelMapPopup popup, ILevelMapAvatarView userItem)
        {
            popup.AddAvatar(userItem);
        }

        private static void IncludeTutorialAction(ILevelMapPopup popup, ILevelMapOnBoardingView tutorial)
        {
            popup.AddOnBoardingTutorial(tutorial);
        }
        
        private static void IncludeFinishMapAction(ILevelMapPopup popup, ILevelMapFinishView finishMap)
        {
            popup.AddFinishViewScreen(finishMap);
        }
        
        private static void IncludeSlotoCityGateAction(ILevelMapPopup popup, ILevelMapSlotoCityView slotoCityGate)
        {
            popup.AddSlotoCityGate(slotoCityGate);
        }
        
        private static void IncludeSlotoCityBackAction(ILevelMapPopup popup, ILevelMapSlotoCityView slotoCityBack)
        {
            popup.AddSlotoCityBack(slotoCityBack);
        }
    }

    internal class LevelMapPopupBuildingStrategy
    {
        private readonly CancellationToken                            _token;
        private readonly List<Task>                                   _tasks;
        private readonly List<Action<ILevelMapPopup>> _includeActions;

        public LevelMapPopupBuildingStrategy(CancellationToken token)
        {
            _token = token;
            _tasks = new List<Task>();
            _includeActions = new List<Action<ILevelMapPopup>>();
        }

        internal void AddTask(Task task)
        {
            _tasks.Add(task);
        }
        
        /// <summary>
        /// Starts the factory at once with the strategy's token and records an action that later
        /// hands the task's result, with the popup, to includeAction.
        /// </summary>
        internal void InitComponent<T>(Func<CancellationToken, Task<T>> sceneFactory, Action<ILevelMapPopup, T> includeAction)
        {
            var task = sceneFactory(_token);
            // The closure captures the task, not its result, so the result is read only when
            // IncludeComponents runs after WaitComponentsInit.
            _includeActions.Add(popupView => TryUseTaskResult(task, s => includeAction(popupView, s)));
            AddTask(task);
        }

        internal Task WaitComponentsInit()
        {
            // With no tasks recorded, the returned task is already complete.
            return Task.WhenAll(_tasks);
        }
        
        internal void IncludeComponents(ILevelMapPopup popupView)
        {
            // Actions run in InitComponent call order, so the avatar is attached first and the
            // sloto city back view last.
            foreach (var includeAction in _includeActions)
            {
                includeAction(popupView);
            }
        }

        private static void TryUseTaskResult<T>(Task<T> factoryTask, Action<T> resultProvider)
        {
            // Only a completed task is used. When this runs after a successful WaitComponentsInit,
            // every task has run to completion and Result returns without blocking.
            if (factoryTask.IsCompleted)
            {
                resultProvider(factoryTask.Result);
            }
        }
    }
}
