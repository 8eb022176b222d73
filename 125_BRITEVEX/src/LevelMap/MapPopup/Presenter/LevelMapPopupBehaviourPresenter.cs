/*
 * Drives the popup's overall flow. When the view is displayed it scrolls to a focus point and
 * shows either the finish view or the normal popup. On ShowLevels it starts a batch of scenarios
 * through a LevelMapScenarioManager that receives frame updates from the view. On close it runs
 * the disappearing scenario and then completes the view. The tutorial-shown setting and the finish
 * state together choose the focus, the scenarios and what happens when the avatar stops jumping.
 * Handlers subscribed in the constructor are removed in OnViewDispose.
 */
using System.Collections.Generic;
using System.Linq;
using SF.Common;
using SF.Common.Settings;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.Helper;
using BRITEVEX.LevelMap.MapPopup.Scenario;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.LevelMap.Settings;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Presenter
{
	public class LevelMapPopupBehaviourPresenter : PresenterBase<ILevelMapPopupBehaviourView>
	{
		private readonly LevelMapPopupViewModel _popupModel;
		private readonly ILevelMapSettings _settings;
		private readonly LevelMapScenarioManager _scenarioManager;

		public LevelMapPopupBehaviourPresenter(PresenterParameters parameters, LevelMapPopupViewModel popupModel, ILevelMapSettings settings) : base(parameters)
		{
			_popupModel = popupModel;
			_settings = settings;
			// The scenario manager is created and owned here and receives frames once it is
			// registered with the view.
			_scenarioManager = new LevelMapScenarioManager();

			View.RegisterFrameUpdateListener(nameof(LevelMapScenarioManager), _scenarioManager);
			View.Displayed += ShowPopup;
			View.ShowLevels += StartInitialBehaviourScenarios;
			View.CloseClicked += ClosePopup;
			_popupModel.FinishRoadRequested += HideLastLevel;
			// Both the close click and the end of the finish view's hiding lead to ClosePopup.
			_popupModel.HideFinishViewCompleted += ClosePopup;

			// In finish state the close button is hidden from the start, and closing then comes
			// through HideFinishViewCompleted.
			if (_popupModel.IsFinishState)
			{
				View.HideCloseButton();
			}
		}

		private void ShowPopup()
		{
			// The focus is computed and applied before anything is shown, so the view opens at
			// that offset.
			float focus = GetAppropriateFocus();

			View.SetScrollOffset(focus);

			// Finish state returns early, so neither the header nor the regular Show is used.
			if (_popupModel.IsFinishState)
			{
				View.ShowFinish();

				return;
			}

			if (_settings.IsOnBoardingTutorialShown)
			{
				View.ShowHeader();
			}

			View.Show();
		}

		private float GetAppropriateFocus()
		{
			// Before the onboarding tutorial has been shown, the view focuses on the last map
			// step; after that it focuses on the current progress.
			return _settings.IsOnBoardingTutorialShown == false
				? LevelMapCalculations.CalculateLastMapStepScrollOffset(_popupModel)
				: LevelMapCalculations.CalculateScrollProgressFocus(_popupModel);
		}

		private void StartInitialBehaviourScenarios()
		{
			List<LevelMapScenarioBase> scenarios = new List<LevelMapScenarioBase>();
			int targetLevel = LevelMapCalculations.CalculateJumpingTargetLevel(_popupModel);
			SettingProperty<bool> isTutorialFinished = _settings.IsOnBoardingTutorialShown;

			// The appearing scenario is always first, and FireShowFinish is its callback.
			scenarios.Add(new LevelMapItemsAppearingScenario(_popupModel, View, _popupModel.FireShowFinish));
			
			if (_popupModel.IsFinishState == false)
			{
				scenarios.Add(new LevelMapSlotoCityScenario(_popupModel, View, isTutorialFinished));
			}

			// Onboarding is added only while the tutorial has not been shown; its start callback
			// marks it shown.
			if (isTutorialFinished == false)
			{
				scenarios.Add(new LevelMapOnBoardingScenario(_popupModel, View, OnTutorialStarted));
			}

			scenarios.Add(new LevelMapAvatarJumpingScenario(_popupModel, View, targetLevel, _popupModel.FireShowFinish, OnJumpingFinishedOnLevel));

			// In finish state the disappearing scenario starts in its own call, before the main
			// batch.
			if (_popupModel.IsFinishState)
			{
				_scenarioManager.StartScenarios(new LevelMapItemsDisappearingScenario(_popupModel, View, OnItemsDisappeared));
			}

			_scenarioManager.StartScenarios(scenarios.ToArray());
		}

		private void OnJumpingFinishedOnLevel(int levelId)
		{
			// Finish state locks scrolling, hides the header and every item except the last, and
			// raises JumpingFinished, which the finish presenter uses to start its animation. It
			// then returns without raising AvatarAnimationFinished.
			if (_popupModel.IsFinishState)
			{
				View.IsScrollLocked = true;
				View.HideHeader(false);
				HideLevelsExceptLast();
				_popupModel.FireJumpingFinished();
				
				return;
			}
			
			LevelMapMilestoneItemViewModel milestoneModel = _popupModel.TryGetModelByLevel(levelId) as LevelMapMilestoneItemViewModel;
			// A milestone awaits activation only when its status equals "active"; a non-milestone
			// or unknown level yields null and therefore false.
			bool awaitsActivation = milestoneModel != null && milestoneModel.Status == "active";

			if (awaitsActivation)
			{
				View.HideCloseButton();
				View.HideHeader(true);
				_popupModel.FireMilestoneActivated(levelId);
			}

			// Raised in every non-finish case, after any milestone activation.
			_popupModel.FireAvatarAnimationFinished();
		}

		private void OnTutorialStarted()
		{
			// The tutorial is marked shown as soon as it starts.
			_settings.IsOnBoardingTutorialShown.Value = true;
		}
		
		private void ClosePopup()
		{
			// Each call starts a new disappearing scenario, whose callback OnItemsDisappeared
			// locks scrolling and completes the view.
			_scenarioManager.StartScenarios(new LevelMapItemsDisappearingScenario(_popupModel, View, OnItemsDisappeared));
		}

		private void OnItemsDisappeared()
		{
			View.IsScrollLocked = true;
			// The result is always Success; the finish-state flag is passed along with it.
			View.Complete(LevelMapPopupResult.Success, _popupModel.IsFinishState);
		}
		
		private void HideLevelsExceptLast()
		{
			IEnumerable<LevelMapItemViewModelBase> visibleItems = _popupModel.VisibleItems;
			
			// The filtered items are copied into an array before the loop, so changes to
			// VisibleItems do not affect it; Item is null for entries whose view is not attached
			// yet.
			foreach (LevelMapItemViewModelBase item in visibleItems.Where(item => item.IsLast == false).ToArray())
			{
				item.Item?.PlayHiding();
			}
		}

		private void HideLastLevel()
		{
			// Does nothing when the last item is not visible or has no view attached.
			LevelMapItemViewModelBase lastItem = _popupModel.VisibleItems.FirstOrDefault(item => item.IsLast);

			lastItem?.Item?.PlayHiding();
		}
		
		protected override void OnViewDispose()
		{
			View.Displayed -= ShowPopup;
			View.ShowLevels -= StartInitialBehaviourScenarios;
			View.CloseClicked -= ClosePopup;
			_popupModel.FinishRoadRequested -= HideLastLevel;
			_popupModel.HideFinishViewCompleted -= ClosePopup;
            
			base.OnViewDispose();
		}
	}
}
