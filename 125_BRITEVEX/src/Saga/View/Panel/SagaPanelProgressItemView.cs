/*
 * Drives one mission progress item in the side bar. InitializeComponents resolves each node by id
 * inside a parent found just before it. The constructor then resets the tooltip and collects every
 * background node. Callers set the bar values, star count and tooltip text directly. Visual states
 * (completed or not, green or blue colour, tooltip shown or hidden, custom star icons) are changed
 * by posting named events to the nodes' state machines. Those event names must match the ones
 * defined in the scene.
 */
using ContentSystem.Scenes;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View.Customization;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View;

namespace BRITEVEX.Saga.View.Panel
{
	[SceneResource("Saga/SideBar/sceneProgress.object", ScreenConstructor.Scene, SceneVersion.Actual)]
	public class SagaPanelProgressItemView : SagaViewBase, ISagaPanelProgressItemView, IPresenterView
	{
		public ControlNode _progressItem;
		public ControlNode _tooltip;
		public ProgressBarNode _progressBar;
		public ControlNode _starPoint;
		public ControlNode _progressBackground;
		public ControlNode _increaseProgress;
		public MultilineBitmapTextNode _txtDescriptionMission;
		/// <summary>
		/// The ProgressBar-prefixed fields hold the nodes with ids "progressBackground" and
		/// "increaseProgress" found under _progressBar. The unprefixed fields with the same ids are
		/// looked up under _progressItem.
		/// </summary>
		public ControlNode _progressBarprogressBackground;
		public ControlNode _progressBarincreaseProgress;
		public ControlNode _amountBalance;
		public ContainerNode _iconStatic;
		public ContainerNode _iconDynamic;
		public BitmapTextNode _regularStarTxt;
		public BitmapTextNode _completedStarTxt;
		public ContainerNode _iconStaticComplete;
		public ContainerNode _iconDynamicComplete;
		/// <summary>
		/// Every node with id "amountProgressTxt" under _amountBalance, so one text change updates
		/// all of them together.
		/// </summary>
		public IReadOnlyCollection<BitmapTextNode> _amountBalanceamountProgressTxt;

		/// <summary>
		/// The body uses _progressItem and the icon fields, so they must already be set by
		/// InitializeComponents when it runs. Both dynamic icons start hidden until a custom image
		/// is supplied.
		/// </summary>
		public SagaPanelProgressItemView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			Tooltip_Default();
			// Collects all "progressBackground" nodes under the item, not only the single
			// _progressBackground field, so the colour switch recolours each of them.
			_backgrounds = _progressItem.FindAllById<ControlNode>("progressBackground");
			_iconDynamic.Hidden = true;
			_iconDynamicComplete.Hidden = true;
		}

		/// <summary>
		/// Reads the bar's current numeric value, which may differ from the last value passed to
		/// SetProgress while the bar is changing.
		/// </summary>
		public float CurrentVisibleProgress => _progressBar.Numeric.Value;

		public void SetProgressText(string progressText) 
		{
			_amountBalanceamountProgressTxt.ChangeText(progressText);
		}

		/// <summary>
		/// The arguments are reordered for the bar. For example, SetProgress(5, 0, 10) becomes
		/// SetValues(0, 5, 10): minimum 0, value 5, maximum 10.
		/// </summary>
		public void SetProgress(float current, float from, float to) 
		{
			_progressBar.Numeric.SetValues(from, current, to);
		}

		/// <summary>
		/// Jumps straight to the idle completed states with no transition. The animated counterpart
		/// follows.
		/// </summary>
		public void SetCompletedState() 
		{
			StarPoint_CompleteStarPointIdle();
			ProgressItem_ProgressCompleteIdle();
		}

		/// <summary>
		/// The star event is posted without waiting. Only the task from posting "progressComplete"
		/// to the item is returned for the caller to await.
		/// </summary>
		public Task SetCompletedStateWithAnimationAsync()
		{
			StarPoint_CompleteStarPoint();
			return _progressItem.PostStateMachineEventAsync("progressComplete");
		}

		public void SetNotCompletedState()
		{
			StarPoint_StaticStarPoint();
			ProgressItem_ProgressAnimation();
		}

		/// <summary>
		/// Both star texts get the same number, so the count is right whichever star state is
		/// showing.
		/// </summary>
		public void SetStarsAmount(int stars) 
		{
			_regularStarTxt.TextRenderer.Text = stars.ToString();
			_completedStarTxt.TextRenderer.Text = stars.ToString();
		}

		public void SetTooltipDescription(string text) 
		{
			_txtDescriptionMission.TextRenderer.Text = text;
		}

		public void SwitchProgressColorToGreen() 
		{
			// Each node collected in the constructor gets the same event. The balance text is
			// switched to its matching style.
			_backgrounds.Each(b => b.PostStateMachineEvent("powerUpGreen"));
			AmountBalance_PowerUpAmountProgress();
		}

		public void SwitchProgressColorToBlue() 
		{
			_backgrounds.Each(b => b.PostStateMachineEvent("regularBlue"));
			AmountBalance_RegularAmountProgress();
		}

		/// <summary>
		/// Applies the streamed image to _iconDynamic and hides _iconStatic, so the custom icon
		/// takes the static one's place.
		/// </summary>
		public void CustomizePoints(Stream image) 
		{
			image.AddCustomImage(_iconDynamic);
			_iconStatic.Hidden = true;
			_iconDynamic.Hidden = false;
			_iconDynamicComplete.Hidden = false;
		}

		/// <summary>
		/// Same pattern for the completed star: the image goes to _iconDynamicComplete and
		/// _iconStaticComplete is hidden.
		/// </summary>
		public void CustomizePointsCompleted(Stream image)
		{
			image.AddCustomImage(_iconDynamicComplete);
			_iconStaticComplete.Hidden = true;
			_iconDynamic.Hidden = false;
			_iconDynamicComplete.Hidden = false;
		}

		public void HideTooltip() 
		{
			Tooltip_HideTooltip();
		}

		public void ShowTooltip() 
		{
			Tooltip_ShowTooltip();
		}
		/// <summary>
		/// Filled once in the constructor and only read by the two colour-switch methods.
		/// </summary>
		private readonly List<ControlNode> _backgrounds;
		/// <summary>
		/// Each helper below posts one named event to one node's state machine. The string must
		/// match an event defined in the scene, or the node does not change state.
		/// </summary>
		public void ProgressItem_ProgressAnimation() => _progressItem.PostStateMachineEvent("progressAnimation");
		public void ProgressItem_ProgressComplete() => _progressItem.PostStateMachineEvent("progressComplete");
		public void ProgressItem_ProgressCompleteIdle() => _progressItem.PostStateMachineEvent("progressCompleteIdle");

		public void Tooltip_Default() => _tooltip.PostStateMachineEvent("default");
		public void Tooltip_ShowTooltip() => _tooltip.PostStateMachineEvent("showTooltip");
		public void Tooltip_HideTooltip() => _tooltip.PostStateMachineEvent("hideTooltip");

		public void ProgressBarprogressBackground_RegularBlue() => _progressBarprogressBackground.PostStateMachineEvent("regularBlue");
		public void ProgressBarprogressBackground_PowerUpGreen() => _progressBarprogressBackground.PostStateMachineEvent("powerUpGreen");

		public void ProgressBarincreaseProgress_Default() => _progressBarincreaseProgress.PostStateMachineEvent("default");
		public void ProgressBarincreaseProgress_Show() => _progressBarincreaseProgress.PostStateMachineEvent("show");

		public void AmountBalance_RegularAmountProgress() => _amountBalance.PostStateMachineEvent("regularAmountProgress");
		public void AmountBalance_PowerUpAmountProgress() => _amountBalance.PostStateMachineEvent("powerUpAmountProgress");

		public void StarPoint_StaticStarPoint() => _starPoint.PostStateMachineEvent("StaticStarPoint");
		public void StarPoint_CompleteStarPoint() => _starPoint.PostStateMachineEvent("CompleteStarPoint");
		public void StarPoint_CompleteStarPointIdle() => _starPoint.PostStateMachineEvent("CompleteStarPointIdle");

		public void ProgressBackground_RegularBlue() => _progressBackground.PostStateMachineEvent("regularBlue");
		public void ProgressBackground_PowerUpGreen() => _progressBackground.PostStateMachineEvent("powerUpGreen");

		public void IncreaseProgress_Default() => _increaseProgress.PostStateMachineEvent("default");
		public void IncreaseProgress_Show() => _increaseProgress.PostStateMachineEvent("show");

		/// <summary>
		/// The order matters: _progressItem comes first, and then its children. _tooltip,
		/// _progressBar and _starPoint must be set before their own children are searched.
		/// </summary>
		protected override void InitializeComponents() 
		{
			_progressItem = _sceneObject.FindById<ControlNode>("progressItem");

			_tooltip = _progressItem.FindById<ControlNode>("tooltip");
			_progressBar = _progressItem.FindById<ProgressBarNode>("ProgressBar");
			_starPoint = _progressItem.FindById<ControlNode>("starPoint");
			_progressBackground = _progressItem.FindById<ControlNode>("progressBackground");
			_increaseProgress = _progressItem.FindById<ControlNode>("increaseProgress");

			_txtDescriptionMission = _tooltip.FindById<MultilineBitmapTextNode>("txtDescriptionMission");

			_progressBarprogressBackground = _progressBar.FindById<ControlNode>("progressBackground");
			_progressBarincreaseProgress = _progressBar.FindById<ControlNode>("increaseProgress");
			_amountBalance = _progressBar.FindById<ControlNode>("amountBalance");

			_iconStatic = _starPoint.FindById<ContainerNode>("iconStatic");
			_iconDynamic = _starPoint.FindById<ContainerNode>("iconDynamic");

			_regularStarTxt = _starPoint.FindById<BitmapTextNode>("regularStarTxt");
			_completedStarTxt = _starPoint.FindById<BitmapTextNode>("completedStarTxt");
			_iconStaticComplete = _starPoint.FindById<ContainerNode>("iconStaticComplete");
			_iconDynamicComplete = _starPoint.FindById<ContainerNode>("iconDynamicComplete");

			_amountBalanceamountProgressTxt = _amountBalance.FindAllById<BitmapTextNode>("amountProgressTxt");

			// Called after every field is set, so base initialization sees the complete set of
			// nodes.
			base.InitializeComponents();
		}
	}
}
