/*
 * Drives a slot-screen progress panel. At initialize it looks up its scene nodes; it then tracks
 * points, the points maximum and a prize pool taken from the progressive state whose id matches a
 * configured one. It turns each spin response into a chain of interval actions: symbols fly to a
 * slider, the bar advances, and on reaching the maximum a finish animation plays and the chain
 * waits for ProgressReached handlers. OnStart subscribes to free-spin and state-machine events and
 * OnStop removes them. _activePanel picks one of two layouts, and AdjustPanel redraws bar, points
 * and prize text from the stored fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Events;
using Core.Utils;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Utils;
using ReelsEngine.BaseGame;
using SF.Common.Screen;
using SF.Common.Utils;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using Monosyne;

namespace BRITEVEX.Machines.Slots.Components.ProgressPanel
{

	/// <summary>
	/// The constructor is protected, so only derived components create this; its virtual members
	/// let them change state names, timing and the no-progress rule.
	/// </summary>
	internal class ProgressPanelComponent  : SlotComponentBase
	{
		protected readonly MachinesEventAggregator _eventAggregator;
		protected readonly ProgressPaneldBalanceComponent _balanceComponent;
		protected readonly ProgressPanelConstants _panelConstants;
		/// <summary>
		/// This list and the duration list below are parallel: entry i of the durations is the
		/// fly-state length of fly node i, and both are filled together in OnInitialize.
		/// </summary>
		protected readonly List<ControlNode> _pointsFly = new List<ControlNode>();
		protected readonly List<float> _pointFlyDuration = new List<float>();

		protected Vector2D _iconsHolderOffset;
		protected ControlNode _panel;
		protected List<ControlNode> _slider;
		protected List<WidgetNode> _finish;
		protected List<ProgressBarNode> _progressBar;
		List<BitmapTextNode> _pointsText;
		List<ControlNode> _prizeCoins;
		protected List<BitmapTextNode> _totalWinText;
		BitmapTextNode _maxPointsText;

		/// <summary>
		/// Indexes _slider and _progressBar: 1 is the wide layout and 0 the normal one; it stays 1
		/// until SetSizePanel or a viewport change chooses.
		/// </summary>
		protected int _activePanel = 1;
		protected ControlNode Tooltip;
		protected bool IsTooltipShowed;
		protected float _treasureIconDuration;
		protected Vector2D _pointOffset;
		protected int _points;
		protected int _pointsMax;
		protected double _prizePool;
		protected int _currentSliderStateIndex;
		/// <summary>
		/// Set only when the unindexed slider move state is missing; otherwise it stays 0.
		/// </summary>
		protected int _sliderStatesCount;
		protected bool _panelDisabled;

		protected AbstractIntervalAction _progressBarAnimation;
		protected Entity _lastAnimationEntity;
		protected ScreenSettings _screenController;
		/// <summary>
		/// Fired from the wait action built for a full progress bar, so the animation chain waits
		/// on its handlers.
		/// </summary>
		readonly AsyncEvent<SpinResponseEx> _progressReached = new AsyncEvent<SpinResponseEx>();

		public event Func<SpinResponseEx, Task> ProgressReached
		{
			add
			{
				_progressReached.Fired += value;
			}

			remove
			{
				_progressReached.Fired -= value;
			}
		}

		protected virtual bool IsPanelWide
		{
			get
			{
				return _activePanel == 1;
			}
		}

		protected virtual ControlNode Slider
		{
			get
			{
				// Indexed by _activePanel, so the wide layout needs at least two sliders; with a
				// single entry, index 1 throws ArgumentOutOfRangeException.
				return _slider[_activePanel];
			}
		}

		protected virtual ProgressBarNode ProgressBarSource
		{
			get
			{
				return _progressBar[_activePanel];
			}
		}

		protected ProgressPanelComponent(MachinesEventAggregator eventAggregator, ProgressPaneldBalanceComponent balanceComponent, ProgressPanelConstants panelConstants, ScreenSettings screenSettings)
		{
			_eventAggregator = eventAggregator;
			_balanceComponent = balanceComponent;
			_panelConstants = panelConstants;
			_screenController = screenSettings;
		}

		protected override void OnInitialize()
		{
			ContainerNode containerNode = GameEnvironment.RootScene;

			// Stored as an offset that is added to reel-space icon positions, so fly points are
			// placed in scene coordinates.
			_iconsHolderOffset = containerNode.BfSearch(_panelConstants.IconsHolder).TransformModel.Position;
			_panel = containerNode.BfSearch<ControlNode>(_panelConstants.ProgressPanel);

			ControlNode pointFly = containerNode.BfSearch<ControlNode>(_panelConstants.PointFly);
			// A single unindexed fly node is used if present; otherwise indexed nodes are
			// collected for each slot column until the first missing one, so the list can be
			// shorter than Params.SlotColumns.
			if (pointFly != null)
			{
				_pointsFly.Add(pointFly);
				_pointFlyDuration.Add(pointFly.FindStateDuration(_panelConstants.PointFlyDuration));
			}
			else
			{
				for (int i = 0; i < Params.SlotColumns; i++)
				{
					string stateName = GetIndexedStateName(_panelConstants.PointFly, i);
					ControlNode flyAction = containerNode.BfSearch<ControlNode>(stateName);
					if (flyAction == null)
						break;
					_pointsFly.Add(flyAction);
					_pointFlyDuration.Add(flyAction.FindStateDuration(_panelConstants.PointFlyDuration));
				}
			}

			_slider = _panel.FindAllById<ControlNode>(_panelConstants.Slider);
			_finish = _panel.FindAllById<WidgetNode>(_panelConstants.FinishObject);

			// The first slider serves as the template for state lookups, so at least one slider
			// must exist.
			ControlNode slider = _slider[0];

			// Without a plain move state, indexed names (name, delimiter, 0, 1, …) are probed
			// until one is missing. With states 0, 1 and 2 present, the probe of 3 fails after
			// index has become 4, so the count is 4.
			if (slider.StateMachine.FindStateById(_panelConstants.SliderMoveAnimation) == null)
			{
				int index = 0;
				AbstractState stepAnimation;

				do
				{
					stepAnimation = slider.StateMachine.FindStateById(_panelConstants.SliderMoveAnimation +
					                                                  _panelConstants.DigitDelimiter + index++);
				}
				while ( stepAnimation != null );
				
				_sliderStatesCount = index;
			}

			// emulate widget
			for (int i = 0; i < _finish.Count; i++)
			{
				// Touches are filtered to up events, which toggle the tooltip; widgets start
				// disabled until UpdateTooltipActive enables them.
				_finish[i].TouchEvent += (o, e) => e.FilterEvent<UpEvent>(OnTouch);
				_finish[i].Disabled = true;

				// The finish move animation gets a time scale of the slider move duration divided
				// by its own, e.g. 600 ms over 300 ms gives 2; this reads _slider[i], so there
				// must be a slider for every finish object.
				AbstractState stepState = _finish[i].StateMachine.FindStateById(_panelConstants.FinishMoveAnimation);
				AbstractIntervalAction state = stepState == null ? null : stepState.EnterAction;
				float moveDuration = state == null ? 0 : state.DurationInMilliseconds;
				if (state != null) 
					state.TimeScale = GetStepTimeScale(i, moveDuration);
			}

			// Null progress bars are removed here, unlike the other lists.
			_progressBar = _panel.FindAllById<ProgressBarNode>(_panelConstants.ProgressBar)
				.Where(o => o != null).ToList();
			
			_pointsText = _panel.FindAllById<BitmapTextNode>(_panelConstants.PointsText);

			_prizeCoins = _panel.FindAllById<ControlNode>(_panelConstants.PrizeCoin);
			
			_totalWinText = _panel.FindAllById<BitmapTextNode>(_panelConstants.TotalWinText);
			_maxPointsText = _panel.FindById<BitmapTextNode>(_panelConstants.MaxPointsText);

			Tooltip = containerNode.BfSearch<ControlNode>(_panelConstants.TooltipName);
			
			// If the icon template has no start node, _pointOffset stays the zero vector.
			AbstractNode pointStart = GameEnvironment.IconModel.Icon(0, ProgressPanelConstants.IconIndex).BfSearch(_panelConstants.PointStart);
			if (pointStart != null)
			{
				_pointOffset = pointStart.TransformModel.Position;
			}

			// Runs last because AdjustPanel needs every node found above.
			SetSizePanel();
		}

		protected virtual float GetStepTimeScale(int index, float moveDuration)
		{
			return _slider[index].FindStateDuration(GetSliderMoveStateName(0)) / moveDuration;
		}

		protected virtual void SetSizePanel()
		{
			// Screens at or below 4:3 keep the normal panel and never follow viewport offsets;
			// wider screens choose their layout in ViewPortOffsetChanged.
			if (_screenController.ScreenRatio.Ratio <= AspectRatio.Aspect4X3.Ratio)
			{
				_activePanel = 0;
				AdjustPanel();
			}
			else
			{
				_eventAggregator.ViewPortOffset.SubscribeWithReplayWithCancellation(ViewPortOffsetChanged, DisposeToken);
			}
		}

		protected void OnTouch()
		{
			if (IsTooltipShowed)
			{
				HideTooltip();
			}
			else
			{
				ShowTooltip();
			}
		}

		/// <summary>
		/// Any move from idle to making a request closes an open tooltip.
		/// </summary>
		protected void IdleToMakeRequestOnTriggered(Event @event)
		{
			if (IsTooltipShowed)
			{
				HideTooltip();
			}
		}

		protected virtual void ViewPortOffsetChanged(float offset)
		{
			if (_screenController.ScreenRatio.Ratio <= AspectRatio.Aspect4X3.Ratio)
			{
				_activePanel = 0;
			}
			else
			{
				// A positive offset picks the normal layout; zero or a negative offset picks the
				// wide one.
				_activePanel = offset > 0 ? 0 : 1;
			}

			AdjustPanel();
		}

		protected override void OnStart()
		{
			// Duration of the action keyed by the empty string on the tracked icon; it becomes the
			// pause between starting a symbol animation and launching its fly point.
			_treasureIconDuration = ((AbstractIntervalAction) ((ControlNode) GameEnvironment.ReelEngine.IconModel.Icon(0, ProgressPanelConstants.IconIndex, true)).
				Actions[string.Empty]).DurationInMilliseconds;

			var slotStateProvider = GameEnvironment.SlotState;
			slotStateProvider.StartFreeSpins += OnStartFreeSpins;
			slotStateProvider.StopFreeSpins += OnStopFreeSpins;

			StateMachine.InitGame.ParamedEntered += OnInitGameEntered;
			StateMachine.MakeRequest.ParamedEntered += OnMakeRequest;
			StateMachine.IdleToMakeRequest.Triggered += IdleToMakeRequestOnTriggered;

			StateMachine.Idle.Entered += IdleOnEntered;
			StateMachine.Idle.Exited += IdleOnExited;

			StateMachine.Stop.Entered += StopOnEntered;
		}

		private void StopOnEntered()
		{
			// Finish widgets are re-enabled on Stop unless free spins have disabled the panel.
			if(!_panelDisabled)
				UpdateTooltipActive(true);
		}

		private void IdleOnExited()
		{
			UpdateTooltipActive(false);
		}

		protected virtual void IdleOnEntered()
		{
			// Removes itself, so the tooltip opens automatically only on the first Idle entry.
			StateMachine.Idle.Entered -= IdleOnEntered;

			UpdateTooltipActive(true);
			ShowTooltip();
		}

		protected override void OnStop()
		{
			var slotStateProvider = GameEnvironment.SlotState;
			slotStateProvider.StartFreeSpins -= OnStartFreeSpins;
			slotStateProvider.StopFreeSpins -= OnStopFreeSpins;
			StateMachine.InitGame.ParamedEntered -= OnInitGameEntered;
			StateMachine.MakeRequest.ParamedEntered -= OnMakeRequest;
			StateMachine.IdleToMakeRequest.Triggered -= IdleToMakeRequestOnTriggered;
			StateMachine.Idle.Entered -= IdleOnEntered;
			StateMachine.Idle.Exited -= IdleOnExited;
			StateMachine.Stop.Entered -= StopOnEntered;
		}

		protected void ShowTooltip()
		{
			if (Tooltip == null)
			{
				return;
			}

			IsTooltipShowed = true;
			// The show event depends on the layout; AdjustPanel calls this again after a layout
			// change to switch variants.
			Tooltip.PostStateMachineEvent(IsPanelWide ? _panelConstants.TooltipWideShow : _panelConstants.TooltipNormalShow);
		}

		protected void HideTooltip()
		{
			if (Tooltip != null)
			{
				IsTooltipShowed = false;
				Tooltip.PostStateMachineEvent(_panelConstants.TooltipHide);
			}
		}

		void OnMakeRequest(SpinResponseEx current, SpinResponseEx previous)
		{
			// During free spins the prize pool text is not refreshed on requests.
			if (GameEnvironment.SlotState.IsFreespins)
			{
				return;
			}

			UpdatePrizeText(GetProgressState(current));
		}

		protected virtual void OnStartFreeSpins(SpinResponseEx obj)
		{
			_panelDisabled = true;
			HideTooltip();
			UpdateTooltipActive(false);
			AdjustPanel();
		}

		protected virtual void OnStopFreeSpins(SpinResponseEx obj)
		{
			_panelDisabled = false;
			AdjustPanel();
		}

		protected virtual void UpdateTooltipActive(bool enable)
		{
			// With no tooltip node this returns at once, so finish widgets stay disabled from
			// initialization.
			if (Tooltip == null)
			{
				return;
			}

			foreach (var stepFinishObject in _finish)
			{
				stepFinishObject.Disabled = !enable;
			}
		}

	
		/// <summary>
		/// One of four layout states is chosen from width and the disabled flag; because everything
		/// is redrawn from fields, calling this after changing any stored value keeps the display
		/// consistent.
		/// </summary>
		protected virtual void AdjustPanel()
		{
			string stateName;
			if (IsPanelWide)
			{
				stateName = _panelDisabled ? _panelConstants.PanelWideDisabled : _panelConstants.PanelWide;
			}
			else
			{
				stateName = _panelDisabled ? _panelConstants.PanelNormalDisabled : _panelConstants.PanelNormal;
			}

			_panel.PostStateMachineEvent(stateName);

			if (IsTooltipShowed)
			{
				ShowTooltip();
			}

			SetProgressValue(_points);
			SetProgressText(_points);
			SetPrizeText(_prizePool);
		}

		protected virtual void UpdatePrizeText(NreProgressiveState progressiveState)
		{
			_prizePool = progressiveState.coinsPrizePool;
			SetPrizeText(_prizePool);
			foreach (var prizeCoin in _prizeCoins)
			{
				prizeCoin.PostStateMachineEvent(_panelConstants.PrizeCoinSpinAnimation);
			}
		}

		protected virtual void OnInitGameEntered(SpinResponseEx current, SpinResponseEx previous)
		{
			NreProgressiveState panelData = GetProgressState(current);
			_points = panelData.currentProgress;
			_pointsMax = panelData.progressiveSize;
			_prizePool = panelData.coinsPrizePool;
			// A response that already carries free spins, such as one that resumes into them,
			// starts the panel disabled.
			_panelDisabled = current.FreeSpins.Count > 0;

			if (_maxPointsText != null)
			{
				_maxPointsText.TextLineRenderer.Text = _pointsMax.ToString();
			}

			AdjustPanel();
		}

		/// <summary>
		/// Reloads all fields from the response and adds its win to the balance directly, without
		/// any progress animation.
		/// </summary>
		protected virtual void SyncPanel(SpinResponseEx response)
		{
			OnInitGameEntered(response, null);
			_balanceComponent.AddBalanceManually(response.WinAmount);
		}

		public virtual AbstractIntervalAction CreateProgressBarAnimation(SpinResponseEx response, global::ReelsEngine.IReelSoundModel sounds)
		{	
			// At the start of free spins nothing is animated unless Count equals TotalFreeSpins.
			if (response.FreeSpins.IsBegin && response.FreeSpins.Count != response.TotalFreeSpins)
			{
				return GetDefaultAction();
			}
			NreProgressiveState panelData = GetProgressState(response);

			if (IsNoProgressConditions(panelData))
			{
				// Unchanged points with a prize pool that differs beyond the .01 tolerance cause a
				// resync without animation.
				if (!(_prizePool - panelData.coinsPrizePool).IsInsignificant(.01))
				{
					SyncPanel(response);
				}

				return GetDefaultAction();
			}

			int oldPoints = _points;

			_points = panelData.currentProgress;

			List<List<int>> internalViewReels = response.ViewReels;

			int treasureIndex = 0;
			List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>();

			DisableBottomPanel(actions);

			List<Tuple<int, int>> winItems = FindWinItems(internalViewReels);

			// When the server points do not equal the old points plus the wins found, the start is
			// rebuilt by subtracting the wins and wrapping below zero by the maximum. For example,
			// max 10, server 2 and 3 wins give -1, so the start becomes 9.
			if (_points != oldPoints + winItems.Count)
			{
				int resetedPoints = _points - winItems.Count;
				oldPoints = resetedPoints >= 0 ? resetedPoints : _pointsMax + resetedPoints;
				// When enabled, the bar and text jump to the rebuilt start at once, before the
				// animation runs.
				if (IsNeededToUpdateValues())
				{
					SetProgressValue(oldPoints);
					SetProgressText(oldPoints);
				}
			}

			// In along mode all fly points are animated together first; otherwise each win item
			// builds its own fly sequence in ProcessWinItem.
			if (_panelConstants.PointFlyAlong)
			{
				actions.Add(BuildAlongTreasureAnimation(internalViewReels));
			}

			foreach (Tuple<int, int> stepItem in winItems)
			{
				ProcessWinItem(stepItem, actions, response, ref treasureIndex, ref oldPoints);
			}

			// Without wins an empty action is returned and the list built so far, including the
			// disabling step, is not used.
			if (winItems.Count > 0)
			{
				EnableBottomPanel(actions);
				actions.Add(_balanceComponent.BuildAddBalanceAction(response));
				actions.Add(ActionPlans.Sounds.FadeStop(sounds.GetStartSpinSound()));
				// The sequence is kept in _progressBarAnimation as well as returned.
				_progressBarAnimation = new SeriesAction(actions);
				return _progressBarAnimation;
			}
			return new EmptyIntervalAction();
		}

		protected virtual AbstractIntervalAction GetDefaultAction()
		{
			return new EmptyIntervalAction();
		}

		protected virtual bool IsNeededToUpdateValues()
		{
			return true;
		}

		protected virtual bool IsNoProgressConditions(NreProgressiveState progressState)
		{
			return _points == progressState.currentProgress;
		}

		protected virtual void ProcessWinItem(Tuple<int, int> item, List<AbstractIntervalAction> actions, SpinResponseEx response, ref int treasureIndex, ref int oldPoints)
		{
			if (!_panelConstants.PointFlyAlong)
			{
				actions.Add(BuildTreasureAnimation(treasureIndex++, item.Item1, item.Item2));
			}
			actions.Add(BuildShipWinAnimation());

			// Continuing the example above: 9 becomes 10, equal to the maximum, so the finish
			// animation, the wait and the reset are queued; 11 then wraps to 1, and the last item
			// gives 2, matching the server value.
			if (++oldPoints > _pointsMax)
			{
				oldPoints = 1;
			}
			actions.Add(BuildProgressIncreaseAnimation(oldPoints));

			if (oldPoints == _pointsMax)
			{
				actions.Add(BuildCastleWinAnimation());
				actions.Add(CreateWaitAction(response));
				actions.Add(new FuncIntervalAction(ResetProgressPanel));
			}
		}

		/// <summary>
		/// Each tuple is (reel, line) of the first cell of a counted run, scanning reels in order
		/// and cells top to bottom.
		/// </summary>
		protected List<Tuple<int, int>> FindWinItems(List<List<int>> reels)
		{
			int countIconsInLine = 0;
			List<Tuple<int, int>> result = new List<Tuple<int, int>>();
			for (int reel = 0; reel < reels.Count; reel++)
			{
				for (int line = 0; line < reels[reel].Count; line++)
				{
					if (IsNotApplicableIconInPosition(reels, reel, line))
					{
						continue;
					}

					// Counts matching cells and resets after each hit, so every IconSize matching
					// cells yield one win; adjustedLine points back to the first cell of the run.
					if (ProgressPanelConstants.IconSize <= ++countIconsInLine)
					{
						int adjustedLine = ProgressPanelConstants.IconSize > 1 ? line - countIconsInLine + 1 : line;
						countIconsInLine = 0;
						result.Add(new Tuple<int, int>(reel, adjustedLine));
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Only cells holding the tracked icon count; derived classes can change that rule.
		/// </summary>
		protected virtual bool IsNotApplicableIconInPosition(List<List<int>> reels, int reel, int line)
		{
			return reels[reel][line] != ProgressPanelConstants.IconIndex;
		}

		/// <summary>
		/// Resets only the display; _points already holds the server value, so the fields are not
		/// cleared.
		/// </summary>
		protected virtual void ResetProgressPanel()
		{
			SetProgressValue(0);
			SetProgressText(0);
			SetPrizeText(0);
			Slider.PostStateMachineEvent(GetSliderDefaultStateName(0, false));
		}

		/// <summary>
		/// These list overloads queue the parameterless methods as actions, so the bottom panel
		/// changes when the sequence reaches them rather than when it is built.
		/// </summary>
		protected virtual void EnableBottomPanel(List<AbstractIntervalAction> actions)
		{
			actions.Add(new FuncIntervalAction(EnableBottomPanel));
		}
		
		protected virtual void DisableBottomPanel(List<AbstractIntervalAction> actions)
		{
			actions.Add(new FuncIntervalAction(DisableBottomPanel));
		}

		protected virtual AbstractIntervalAction BuildTreasureAnimation(int treasureIndex, int reel, int line)
		{
 			Entity iconAnimated = GameEnvironment.ReelEngine.GetStopedEntity(reel, line);

			// A position with no stopped entity adds nothing for that item.
			if (iconAnimated == null)
			{
				return new EmptyIntervalAction();
			}

			Vector2D position = iconAnimated.Get<Vector2D>(GameEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(global::ReelsEngine.Components.ComponentNames.Position));
			SoundPlayerNode sound = GameEnvironment.IconModel.GetIconSound(ProgressPanelConstants.IconIndex);

			_lastAnimationEntity = iconAnimated;

			position += _pointOffset;
			ControlNode slider = Slider;

			// With one fly node, every item reuses node 0.
			if (_pointsFly.Count == 1)
			{
				treasureIndex = 0;
			}

			// Order: restart the icon sound, start the symbol animation, wait for its length, hide
			// the point, place it at icon plus offsets, play the fly state, then move it to the
			// slider over the fly duration.
			return new SeriesAction(
				ActionPlans.Sounds.Stop(sound),
				ActionPlans.Sounds.Play(sound),
				new FuncIntervalAction(() => GameEnvironment.ReelEngine.StartAnimation(iconAnimated, string.Empty), false),
				new EmptyIntervalAction { DurationInMilliseconds = _treasureIconDuration },
				new FuncIntervalAction(() => _pointsFly[treasureIndex].PostStateMachineEvent(_panelConstants.PointInvisibleAnimation)),
				new FuncIntervalAction(() => _pointsFly[treasureIndex].TransformModel.Position = position + _iconsHolderOffset),
				new FuncIntervalAction(() => _pointsFly[treasureIndex].PostStateMachineEvent(_panelConstants.PointFlyAnimation)),
				ActionHelpers.GetMoveAction(_pointsFly[treasureIndex], slider, _pointFlyDuration[treasureIndex])
				);
		}

		protected virtual AbstractIntervalAction BuildAlongTreasureAnimation(List<List<int>> reels)
		{
			int countIconsInLine = 0;
			int step = 0;
			SoundPlayerNode sound = GameEnvironment.IconModel.GetIconSound(ProgressPanelConstants.IconIndex);
			List<AbstractIntervalAction> iconAnimated = new List<AbstractIntervalAction>
			{
				ActionPlans.Sounds.Stop(sound),
				ActionPlans.Sounds.Play(sound),
			};
			List<AbstractIntervalAction> action = new List<AbstractIntervalAction>();
			for (int reel = 0; reel < reels.Count; reel++)
			{
				for (int line = 0; line < reels[reel].Count; line++)
				{
					if (reels[reel][line] != ProgressPanelConstants.IconIndex)
					{
						continue;
					}

					if (ProgressPanelConstants.IconSize <= ++countIconsInLine)
					{
						// Uses the first cell of each run; runs beyond the number of fly nodes get
						// no fly point, and those that do all play in parallel after the sound.
						Entity animationEntity = GameEnvironment.ReelEngine.GetStopedEntity(reel, line - countIconsInLine + 1);
						countIconsInLine = 0;
						Vector2D position = animationEntity.TryGetEntityIndex<Vector2D>(GameEnvironment.ReelEngine.EntitiesEngine.GetComponentIndex(global::ReelsEngine.Components.ComponentNames.Position));

						position += _pointOffset + _iconsHolderOffset;

						int trIndex = step++;
						if (trIndex < _pointsFly.Count)
						{
							action.Add(BuildTreasureParallelAnimation(animationEntity, position, trIndex));
						}
					}
				}
			}

			iconAnimated.Add(new ParallelInterval(action));
			return new SequenceInterval(iconAnimated);
		}

		protected virtual SequenceInterval BuildTreasureParallelAnimation(Entity animationEntity, Vector2D position, int trIndex)
		{
			return new SequenceInterval(
					new FuncIntervalAction(() => GameEnvironment.ReelEngine.StartAnimation(animationEntity, string.Empty), false),
					new EmptyIntervalAction { DurationInMilliseconds = _treasureIconDuration },
					new FuncIntervalAction(() => _pointsFly[trIndex].PostStateMachineEvent(_panelConstants.PointInvisibleAnimation)),
					new FuncIntervalAction(() => _pointsFly[trIndex].TransformModel.Position = position),
					new FuncIntervalAction(() => _pointsFly[trIndex].PostStateMachineEvent(_panelConstants.PointFlyAnimation)),
					ActionHelpers.GetMoveAction(_pointsFly[trIndex], Slider, _pointFlyDuration[trIndex])
					);
		}

		protected virtual AbstractIntervalAction BuildShipWinAnimation()
		{
			// The slider is captured when the action is built, so a later layout change does not
			// redirect this animation.
			ControlNode slider = Slider;
			return new SequenceInterval(
					new FuncIntervalAction(() => slider.PostStateMachineEvent(_panelConstants.SliderWinAnimation)),
					new EmptyIntervalAction { DurationInMilliseconds = slider.FindStateDuration(_panelConstants.SliderWinAnimation)},
					new FuncIntervalAction(() => slider.PostStateMachineEvent(GetSliderDefaultStateName(0, true)))
				);
		}

		protected virtual AbstractIntervalAction BuildCastleWinAnimation()
		{
			return new SequenceInterval(
					new FuncIntervalAction(() => SetState(_finish, GetFinishWinAnimStateId())),
					new EmptyIntervalAction { DurationInMilliseconds = _finish.First().FindStateDuration(GetFinishWinAnimStateId()) },
					new FuncIntervalAction(() => SetState(_finish, _panelConstants.FinishStaticAnimation))
				);
		}

		protected virtual AbstractIntervalAction BuildProgressIncreaseAnimation(int progress)
		{
			// In parallel: the slider move state, a wait of its length, the finish move state, the
			// new text and the bar value interpolated from progress minus one to progress (e.g. 3
			// to 4); the static states follow afterwards.
			return new SequenceInterval(
					new ParallelInterval(
						new FuncIntervalAction(() => Slider.PostStateMachineEvent(GetSliderMoveStateName(progress))),
						new EmptyIntervalAction{ DurationInMilliseconds = Slider.FindStateDuration(GetSliderMoveStateName(progress)) },
						new FuncIntervalAction(()=> SetState(_finish, GetFinishMoveAnimStateId())),
						new FuncIntervalAction(() => SetProgressText(progress)),
						new InterpolateIntervalAction<float>().WithParameters(
							durationMilliseconds: Slider.FindStateDuration(GetSliderMoveStateName(progress)),
							startValue: progress - 1,
							destinationValue: progress,
							actionValue: ProgressInterpolation)
					),
					new FuncIntervalAction(() => Slider.PostStateMachineEvent(GetSliderDefaultStateName(progress, false))),
					new FuncIntervalAction(() => SetState(_finish, _panelConstants.FinishStaticAnimation))
				);
		}

		protected virtual string GetFinishWinAnimStateId()
		{
			return _panelConstants.FinishWinAnimation;
		}

		protected virtual string GetFinishMoveAnimStateId()
		{
			return _panelConstants.FinishMoveAnimation;
		}

		/// <summary>
		/// The base ignores the progress argument; overrides can return per-step names.
		/// </summary>
		protected virtual string GetSliderMoveStateName(int progress)
		{
			return _panelConstants.SliderMoveAnimation;
		}

		protected virtual string GetSliderDefaultStateName(int progress, bool isWin = false)
		{
			return _panelConstants.SliderStaticAnimation;
		}

		protected string GetIndexedStateName(string nonIndexedName, int index)
		{
			return nonIndexedName + _panelConstants.DigitDelimiter + index;
		}

		protected static void SetState(IEnumerable<ControlNode> nodes, string stateName)
		{
			foreach (var stepNode in nodes)
			{
				stepNode.PostStateMachineEvent(stateName);
			}
		}

		protected float ProgressInterpolation(float value1, float value2, float amount)
		{
			var result = MathHelper.LinearInterpolation(value1, value2, amount);
			SetProgressValue(result);
			return result;
		}

		protected virtual async void OnProgressReached( SpinResponseEx response, WaitAction action )
		{
			// Awaits every handler before setting Skip on the wait action.
			await _progressReached.Fire( response );
			action.Skip = true;
		}

		protected virtual WaitAction CreateWaitAction( SpinResponseEx response )
		{
			WaitAction action = new WaitAction();
			System.Action onBegin = null;
			onBegin = () =>
			{
				action.Beginning -= onBegin;
				OnProgressReached( response, action );
			};
			action.Beginning += onBegin;
			return action;
		}

		protected internal virtual NreProgressiveState GetProgressState(SpinResponseEx response)
		{
			// First throws InvalidOperationException when no state has the required id.
			return response.ProgressiveStates.First(state => state.id == _panelConstants.RequiredStateId);
		}

		protected virtual void SetProgressValue(float value)
		{
			// Passes 0, the value and _pointsMax + 1 to the bar's numeric values, and
			// ProgressInterpolation calls this on every interpolation step.
			ProgressBarSource.Numeric.SetValues(0, value, _pointsMax + 1);
		}

		protected void SetProgressText(int value)
		{
			foreach (var text in _pointsText)
			{
				text.TextLineRenderer.Text = value.ToString();
			}
		}

		protected virtual void SetPrizeText(double value)
		{
			foreach (var text in _totalWinText)
			{
				text.TextLineRenderer.Text = value.ToCommaSeparatedStringWithFractional();
			}
		}

		protected virtual void DisableBottomPanel()
		{
			// Raises both disable events at once; the list overload queues this to run as the
			// animation starts.
			_eventAggregator.DisableBottomPanel.Raise();
			_eventAggregator.DisableCheatArea.Raise();
		}

		protected virtual void EnableBottomPanel()
		{
			_eventAggregator.EnableBottomPanel.Raise();
			_eventAggregator.EnableChaetArea.Raise();
		}
	}
}
