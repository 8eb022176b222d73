/*
 * Widget view for the level-map entry point, bound to a V3 scene resource. InitializeComponents
 * finds the button, tooltip, progress bar and text nodes by id, and the constructor wires their
 * input and scene events to this view's public events. The rest of the class drives the scene by
 * posting named state-machine events and sets the next milestone level text. It shows progress
 * either instantly or as an animation.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Widgets;
using Monosyne.Events;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.LevelMap.Widget
{
	[SceneResourceAttribute("LevelMap/Widget/sceneLevelMapWidget@.object", ScreenConstructor.CreateWidget, SceneVersion.V3)]
	public class LevelMapWidgetView : WidgetViewBase<LevelMapWidgetModel>, ILevelMapWidgetView
	{
		/// <summary>
		/// Duration handed to the progress bar animation in UpdateProgressBar, in the unit that
		/// action expects.
		/// </summary>
		private const int ProgressDuration = 1500;

		public WidgetNode _tooltip;
		
		public ButtonNode _levelMapWidgetBtn;

		public BitmapTextNode _txtToUnlock;

		public BitmapTextNode _txtLevel;

		public ControlNode _levelMapProgress;

		public ControlNode _progressSound;

		public ProgressBarNode _progressBar;

		public ControlNode _shine;

		public BitmapTextNode _levelMapProgresstxtLevel;

		public ControlNode _rewardsContainer;

		/// <summary>
		/// Every event starts with an empty handler, so it can be raised without a null check.
		/// </summary>
		public event Action WidgetViewClicked = () => {};

		public event Action TooltipClicked = () => {};
		
		public event Action TooltipHidden = () => {};

		public event Action FinalizeCompleted = () => {};

		public event Action Disposing = () => {};

		public ControlNode WidgetIconNode
		{
			get { return _rewardsContainer; }
		}

		public int MaxWidth
		{
			get
			{
				return _levelMapWidgetBtn.TouchableArea.Width + _tooltip.TouchableArea.Width;
			}
		}

		/// <summary>
		/// The body dereferences the button, tooltip and progress nodes, so they must already have
		/// been found by the time it runs.
		/// </summary>
		public LevelMapWidgetView(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager) : base(node, contentManager)
		{
			_levelMapWidgetBtn.Clicked += OnWidgetClicked;

			// Only up events on the tooltip raise TooltipClicked.
			_tooltip.TouchEvent += (w, e) => e.FilterEvent<Monosyne.Events.UpEvent>(TooltipClicked);

			// These filters turn named events raised by the scene, not by code in this class, into
			// this view's events.
			_tooltip.EventFilters.Add(new EventFilterByEventName("tooltipHidden", () => TooltipHidden()));
			
			_levelMapProgress.EventFilters.Add(new EventFilterByEventName("animationFinished", () => FinalizeCompleted()));
		}

		private void OnWidgetClicked()
		{
			// Raises the view's own event first, then the base class's WidgetClicked.
			WidgetViewClicked();
			
			WidgetClicked();
		}

		public override void Dispose()
		{
			base.Dispose();

			// Base disposal runs before the click handler is removed, and Disposing fires last.
			_levelMapWidgetBtn.Clicked -= OnWidgetClicked;

			Disposing();
		}

		public void SetProgress(float progressPercentage)
		{
			// Switches the progress node to its active state, then sets the bar at once with no
			// animation, passing 0 and 100 as the other two values.
			LevelMapProgress_Active();
			_progressBar.Numeric.SetValues(0, progressPercentage, 100f);
		}

		public async Task UpdateProgressBar(float targetProgressPercentage)
		{
			var currentValue = _progressBar.Numeric.Value;
			var difference = targetProgressPercentage - currentValue;
			// Animates only forward: a move from 40 to 70 plays, while a target of 30 from 40, or
			// any target of zero or less, returns without change.
			if (targetProgressPercentage <= 0 || difference <= 0)
				return;

			Shine_Show();
			ProgressSound_Play();
			// The sound is stopped only after the animation completes; the shine is left in its
			// shown state.
			await _progressBar.StartActionAsync(_progressBar.GetAnimateProgressBarValueAction(currentValue, targetProgressPercentage, ProgressDuration));
			ProgressSound_Off();
		}

		public void SetTargetLevel(int nextMilestoneLevel)
		{
			_txtLevel.TextRenderer.Text = nextMilestoneLevel.ToString();
			_levelMapProgresstxtLevel.TextLineRenderer.Text = nextMilestoneLevel.ToString();
		}
		
		public void ShowTooltip()
		{
			_tooltip.Initialize();
			
			Tooltip_Show();
		}

		public void HideTooltip()
		{
			Tooltip_Hide();
		}

		public void Finalize()
		{
			// FinalizeCompleted is raised by the progress node's animationFinished event, not by
			// this call.
			LevelMapProgress_Complete();
		}

		/// <summary>
		/// Each helper from here on posts one named event to a node's scene state machine; the
		/// names must match those defined in the scene.
		/// </summary>
		public void Tooltip_Default()
		{
			_tooltip.PostStateMachineEvent("default");
		}

		public void Tooltip_Show()
		{
			_tooltip.PostStateMachineEvent("show");
		}

		public void Tooltip_Hide()
		{
			_tooltip.PostStateMachineEvent("hide");
		}

		public void LevelMapWidgetBtn_Up()
		{
			_levelMapWidgetBtn.PostStateMachineEvent("up");
		}

		public void LevelMapProgress_Active()
		{
			_levelMapProgress.PostStateMachineEvent("active");
		}

		public void LevelMapProgress_Complete()
		{
			_levelMapProgress.PostStateMachineEvent("complete");
		}

		public void Shine_Default()
		{
			_shine.PostStateMachineEvent("default");
		}

		public void Shine_Show()
		{
			_shine.PostStateMachineEvent("show");
		}

		/// <summary>
		/// Each RewardsContainer_ method picks one named state of the rewards container, the node
		/// exposed as WidgetIconNode.
		/// </summary>
		public void RewardsContainer_Piggy()
		{
			_rewardsContainer.PostStateMachineEvent("piggy");
		}

		public void RewardsContainer_LevelBoom()
		{
			_rewardsContainer.PostStateMachineEvent("levelBoom");
		}

		public void RewardsContainer_Clans()
		{
			_rewardsContainer.PostStateMachineEvent("clans");
		}

		public void RewardsContainer_SurpriseGift()
		{
			_rewardsContainer.PostStateMachineEvent("surpriseGift");
		}

		public void RewardsContainer_Album()
		{
			_rewardsContainer.PostStateMachineEvent("album");
		}

		public void RewardsContainer_Machines()
		{
			_rewardsContainer.PostStateMachineEvent("machines");
		}

		public void RewardsContainer_Ballinko()
		{
			_rewardsContainer.PostStateMachineEvent("ballinko");
		}

		public void RewardsContainer_DoubleXp()
		{
			_rewardsContainer.PostStateMachineEvent("doubleXp");
		}

		public void RewardsContainer_ClubPoints()
		{
			_rewardsContainer.PostStateMachineEvent("clubPoints");
		}

		public void RewardsContainer_Gems()
		{
			_rewardsContainer.PostStateMachineEvent("gems");
		}

		public void RewardsContainer_FreePiggy()
		{
			_rewardsContainer.PostStateMachineEvent("freePiggy");
		}

		public void RewardsContainer_GameMania()
		{
			_rewardsContainer.PostStateMachineEvent("gameMania");
		}

		public void RewardsContainer_Coins()
		{
			_rewardsContainer.PostStateMachineEvent("coins");
		}

		public void RewardsContainer_FinalReward()
		{
			_rewardsContainer.PostStateMachineEvent("finalReward");
		}

		public void ProgressSound_Off()
		{
			_progressSound.PostStateMachineEvent("off");
		}

		public void ProgressSound_Play()
		{
			_progressSound.PostStateMachineEvent("play");
		}

		protected override void InitializeComponents()
		{
			// Order matters because each child lookup searches inside a node found earlier. The
			// two "txtLevel" ids resolve to different nodes because one is searched under the
			// tooltip and the other under the progress node.
			_tooltip = _sceneObject.FindById<WidgetNode>("tooltip");

			_levelMapWidgetBtn = _sceneObject.FindById<ButtonNode>("levelMapWidgetBtn");

			_txtToUnlock = _tooltip.FindById<BitmapTextNode>("txtToUnlock");

			_txtLevel = _tooltip.FindById<BitmapTextNode>("txtLevel");

			_levelMapProgress = _levelMapWidgetBtn.FindById<ControlNode>("levelMapProgress");

			_progressSound = _levelMapWidgetBtn.FindById<ControlNode>("progressSound");

			_progressBar = _levelMapProgress.FindById<ProgressBarNode>("progressBar");

			_shine = _levelMapProgress.FindById<ControlNode>("shine");

			_levelMapProgresstxtLevel = _levelMapProgress.FindById<BitmapTextNode>("txtLevel");

			_rewardsContainer = _levelMapProgress.FindById<ControlNode>("rewardsContainer");

			base.InitializeComponents();
		}
	}
}
