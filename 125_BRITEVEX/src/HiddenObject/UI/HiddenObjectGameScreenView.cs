/*
 * Drives the view of a timed hidden-object round: it binds fifty clickable scene items, three goal
 * slots, a countdown timer, a hint button with its counter and bubble, a miss-click marker and
 * overlay nodes, and turns calls from outside into state-machine events on those nodes.
 * InitializeComponents looks up each node by id, OnInitialize wires the button handlers and the
 * hint animator, and SetModel then builds the item map keyed "0" to "49", fills the goal slots and
 * pushes the first counts and time. After that the caller drives SetCurrentItems, SetHintsCount
 * and SetTimeLeft as the round changes. Player input flows back out through OnItemFound,
 * OnMissClicked, OnHintClicked and OnHintUsed. The last touch position is shared between the touch
 * handlers and the miss-click marker, and the alert flag set by SetTimeLeft also steers
 * SetHintsCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.HiddenObject.Model;

namespace BRITEVEX.HiddenObject.UI
{
	/// <summary>
	/// The attribute ties this popup to its scene asset; every public node field below is filled
	/// from that scene by id in InitializeComponents.
	/// </summary>
	[SceneResource(scene: "HO/MainScreen_30story/sceneHOMainScreen@.object", constructor: ScreenConstructor.Default, version: SceneVersion.New)]
	public class HiddenObjectGameScreenView : PopupV3<Unit>
	{
		/// <summary>
		/// Number of item buttons in the scene, matching _item_0 to _item_49 and the loop in
		/// SetModel that registers "item_0" to "item_49".
		/// </summary>
		const int AllItemsCount = 50;
		/// <summary>
		/// Whole second, after rounding, at which SetTimeLeft shows the hint bubble, provided at
		/// least one hint is left.
		/// </summary>
		private const int UseHintTime = 8;
		/// <summary>
		/// Seconds threshold: once the remaining time drops strictly below this, the timer switches
		/// to its alert look and sound.
		/// </summary>
		private const int AlertTime = 10;
		/// <summary>
		/// Number of goal slots; InitGoalSlots creates this many and SetCurrentItems walks exactly
		/// this many.
		/// </summary>
		private const int GoalItemsCount = 3;

		/// <summary>
		/// Filled by InitGoalSlots in slot order 0, 1, 2; SetCurrentItems indexes it directly, so
		/// it must hold at least GoalItemsCount entries first.
		/// </summary>
		private readonly List<HiddenObjectGoalItemSlot> _goalItemSlots;
		/// <summary>
		/// Maps the index string of each scene item ("0" to "49") to its wrapper; every lookup by
		/// item id in this class goes through this map and throws KeyNotFoundException for an id it
		/// does not hold.
		/// </summary>
		private readonly Dictionary<string, HiddenObjectSceneItem> _sceneGameItems;
		private readonly UIFactory _uiFactory;

		/// <summary>
		/// Last touch location seen on the miss area or on any item button; ShowMissClick reads it
		/// to place the miss marker.
		/// </summary>
		private Point _lastPointerPos;

		/// <summary>
		/// Node fields are public and assigned only in InitializeComponents; they are null until
		/// that runs.
		/// </summary>
		public ButtonNode _missTouchArea;
		public ButtonNode _item_0;
		public ButtonNode _item_1;
		public ButtonNode _item_2;
		public ButtonNode _item_3;
		public ButtonNode _item_4;
		public ButtonNode _item_5;
		public ButtonNode _item_6;
		public ButtonNode _item_7;
		public ButtonNode _item_8;
		public ButtonNode _item_9;
		public ButtonNode _item_10;
		public ButtonNode _item_11;
		public ButtonNode _item_12;
		public ButtonNode _item_13;
		public ButtonNode _item_14;
		public ButtonNode _item_15;
		public ButtonNode _item_16;
		public ButtonNode _item_17;
		public ButtonNode _item_18;
		public ButtonNode _item_19;
		public ButtonNode _item_20;
		public ButtonNode _item_21;
		public ButtonNode _item_22;
		public ButtonNode _item_23;
		public ButtonNode _item_24;
		public ButtonNode _item_25;
		public ButtonNode _item_26;
		public ButtonNode _item_27;
		public ButtonNode _item_28;
		public ButtonNode _item_29;
		public ButtonNode _item_30;
		public ButtonNode _item_31;
		public ButtonNode _item_32;
		public ButtonNode _item_33;
		public ButtonNode _item_34;
		public ButtonNode _item_35;
		public ButtonNode _item_36;
		public ButtonNode _item_37;
		public ButtonNode _item_38;
		public ButtonNode _item_39;
		public ButtonNode _item_40;
		public ButtonNode _item_41;
		public ButtonNode _item_42;
		public ButtonNode _item_43;
		public ButtonNode _item_44;
		public ButtonNode _item_45;
		public ButtonNode _item_46;
		public ButtonNode _item_47;
		public ButtonNode _item_48;
		public ButtonNode _item_49;
		public BitmapTextNode _itemsValue;
		public ControlNode _slot_2;
		public ControlNode _slot_1;
		public ControlNode _slot_0;
		public ControlNode _timer;
		public ContainerNode _hintContainer;
		public ControlNode _missClick;
		public ControlNode _hintParticleState;
		public ControlNode _startGameCountdown;
		public ControlNode _blackOverlap;
		public ControlNode _timerSounds;
		public ControlNode _tutorialPlaceholder;
		public ControlNode _tutorialTouchArea;
		public ProgressBarNode _progressBar;
		public BitmapTextNode _timerTxt;
		public ButtonNode _hintBtn;
		public ControlNode _bubble;
		public ControlNode _hintsCounter;
		public ButtonNode _countdownBtn;
		public ButtonNode _tutorialTouch;
		public ContainerNode _slot_2SlotPlaceholder;
		public ContainerNode _slot_1SlotPlaceholder;
		public ContainerNode _slot_0SlotPlaceholder;
		public ControlNode _slot_2NewIndication;
		public ControlNode _slot_1NewIndication;
		public ControlNode _slot_0NewIndication;
		public ControlNode _hintTimeIndication;
		public ButtonNode _bubbleBtn;
		public BitmapTextNode _hintsTxt;
		public ControlNode _hintActive;
		public RenderTargetNode _rt;

		/// <summary>
		/// The slot, timer and placeholder nodes are declared as ControlNode and returned here as
		/// ContainerNode, so callers see only the container side of them.
		/// </summary>
		public ContainerNode HintContainer { get { return _hintContainer; } }
		public ContainerNode Slot0 { get { return _slot_0; } }
		public ContainerNode Slot1 { get { return _slot_1; } }
		public ContainerNode Slot2 { get { return _slot_2; } }
		public ContainerNode Timer { get { return _timer; } }
		public ContainerNode TutorialPlaceHolder { get { return _tutorialPlaceholder; } }

		/// <summary>
		/// Created in OnInitialize with this view's frame pulse, the hint particle node and the
		/// scene root; ShowHint plays it from the hint counter to the hinted item.
		/// </summary>
		private HiddenObjectHintAnimator _hintAnimator;

		/// <summary>
		/// Every event starts with a no-op delegate, so raising it never needs a null check even
		/// with no subscribers. For OnInitialized this default returns an already completed task.
		/// </summary>
		public event Func<Task> OnInitialized = () => Task.FromResult(true);
		public event Action<string> OnItemFound = a => { };
		public event Action OnHintClicked = () => { };
		public event Action<string> OnHintUsed = a => { };
		public event Action OnMissClicked = () => { };
		public event Action<GameTime> OnUpdate = a => { };

		/// <summary>
		/// Both collections start empty and stay empty until SetModel runs, so item lookups, slot
		/// updates and Enable/DisableItems have nothing to act on before that call.
		/// </summary>
		public HiddenObjectGameScreenView(
			ContainerNode rootNode,
			IHierarchicContentManager contentManager,
			UIFactory uiFactory)
			: base(rootNode, contentManager)
		{
			_uiFactory = uiFactory;
			_sceneGameItems = new Dictionary<string, HiddenObjectSceneItem>();
			_goalItemSlots = new List<HiddenObjectGoalItemSlot>();
		}

		/// <summary>
		/// Runs the base setup first, then wires the hint and bubble buttons and the miss area, and
		/// builds the hint animator from nodes InitializeComponents has already looked up.
		/// </summary>
		protected override void OnInitialize()
		{
			base.OnInitialize();

			_hintBtn.Clicked += () => OnHintClicked();
			_bubbleBtn.Clicked += OnBubbleBtnClicked;
			InitTouchArea();
			_hintAnimator = new HiddenObjectHintAnimator(this.GetFramePulse(), _hintParticleState, _sceneObject);
			// The task from OnInitialized is not awaited, so this method returns before any
			// asynchronous subscriber has finished.
			OnInitialized();
		}

		protected override void OnDeinitialize()
		{
			// Only the bubble handler is a named method, so it is the one that can be detached
			// here by reference.
			_bubbleBtn.Clicked -= OnBubbleBtnClicked;
			base.OnDeinitialize();
		}

		/// <summary>
		/// Tapping the bubble hides it; no event is raised to the outside.
		/// </summary>
		private void OnBubbleBtnClicked()
		{
			Bubble_HideBubble();
		}

		/// <summary>
		/// Base update runs first, then subscribers get the same GameTime once per call, which lets
		/// outside code tick round logic in step with this view.
		/// </summary>
		public override void Update(GameTime time, TransformModel transformModel, AbstractModel[] customModels)
		{
			base.Update(time, transformModel, customModels);
			OnUpdate(time);
		}

		/// <summary>
		/// The TouchEvent handler stores each touch location so that, when Clicked follows,
		/// ShowMissClick can place its marker at that point.
		/// </summary>
		private void InitTouchArea()
		{

			_missTouchArea.TouchEvent += (w, e) => _lastPointerPos = e.Touch.Location;
			_missTouchArea.Clicked += ShowMissClick;
		}

		/// <summary>
		/// Shows "found/all", e.g. 3 found of 10 gives "3/10"; no bounds are checked.
		/// </summary>
		public void SetFoundItemsCount(int found, int all)
		{
			_itemsValue.TextRenderer.Text = $"{found}/{all}";
		}

		/// <summary>
		/// With one or more hints the active marker and default counter are shown. With none, the
		/// marker is hidden and, only if bulbIndicatorEnabled is true, the counter switches to its
		/// purchase look and the indication picks its variant from _isAlertTime. With zero hints
		/// and the flag false, only the text and the hidden marker change.
		/// </summary>
		public void SetHintsCount(long count, bool bulbIndicatorEnabled = false)
		{
			_hintsTxt.TextRenderer.Text = $"{count}";

			if (count >= 1)
			{
				HintActive_Show();
				HintsCounter_Default();
			}
			else
			{
				HintActive_Hide();
				if (bulbIndicatorEnabled)
				{
					HintsCounter_PurchasingHints();
					// _isAlertTime is set by SetTimeLeft once time falls below AlertTime, so the
					// order of SetTimeLeft and SetHintsCount calls decides which variant shows.
					if (_isAlertTime)
					{
						HintTimeIndication_FinishedHints5sec();
					}
					else
					{
						HintTimeIndication_FinishedHintsMain();
					}
				}
			}
		}

		/// <summary>
		/// Converts the last stored touch point from world space into the scene root's local space
		/// before moving the marker, since the marker is positioned by its local transform.
		/// </summary>
		private void ShowMissClick()
		{
			Vector2D position = _sceneObject.CalculateWorldToLocal(new Vector2D(_lastPointerPos));
			_missClick.TransformModel.Position = position;
			MissClick_Show();

			// Raised after the marker is shown, for both taps on the empty miss area and miss
			// clicks reported by a scene item.
			OnMissClicked();
		}

		/// <summary>
		/// true hides the tutorial touch area and false shows it.
		/// </summary>
		public void ChangeTouchAreaVisibility(bool locked)
		{
			if (locked)
			{
				TutorialTouchArea_Hide();
			}
			else
			{
				TutorialTouchArea_Show();
			}
		}

		/// <summary>
		/// Plays the hint flight from the hint counter text to the target item, then on finish
		/// hides the particles, raises OnHintUsed and applies the hint to the item. An unknown
		/// itemId throws before anything is shown.
		/// </summary>
		public void ShowHint(string itemId)
		{
			var hiddenObjectSceneItem = _sceneGameItems[itemId];
			var node = hiddenObjectSceneItem.GetNode();

			Vector2D from = _hintsTxt.TransformModel.WorldTransform.Position;
			// The target is the node's world position plus its origin offset, e.g. a node at (100,
			// 200) with origin (20, 30) gives (120, 230).
			Vector2D to = node.TransformModel.WorldTransform.Position + node.TransformModel.Origin;

			// Each particle renderer under the hint node is reset first so the effect restarts
			// from its beginning rather than carrying over from an earlier hint.
			foreach (var particleRendererNode in _hintParticleState.FindByType<ParticleRendererNode>())
			{
				particleRendererNode.Reset();
			}

			HintParticleState_Show();

			// The finish handler is attached before Play so it is in place whenever the animator
			// reports completion.
			_hintAnimator.OnFinish += () =>
			{
				HintParticleState_Hide();
				OnHintUsed(itemId);
				hiddenObjectSceneItem.UseHint();
			};

			_hintAnimator.Play(from, to);
		}


		/// <summary>
		/// Applies the hint to the item at once, with no flight animation and without raising
		/// OnHintUsed.
		/// </summary>
		public void HighlightHintItem(string itemId)
		{
			var item = _sceneGameItems[itemId];
			item.UseHint();
		}

		/// <summary>
		/// _timeLeft holds the last shown whole-second value and starts at 0; _isAlertTime stays
		/// true once set, since nothing here clears it.
		/// </summary>
		private int _timeLeft;
		private bool _isAlertTime;

		/// <summary>
		/// Convert.ToInt32 rounds to the nearest whole second, with halves going to the even
		/// number, so 8.5s gives 8 and 9.5s gives 10. A call whose rounded value matches _timeLeft
		/// returns at once, so repeated per-frame calls only do work when the whole second changes.
		/// A first call with zero seconds also returns here, because the field starts at 0. The
		/// unpause parameter is not read.
		/// </summary>
		public void SetTimeLeft(TimeSpan timeLeft, long hintCount, bool unpause = false)
		{
			if (_timeLeft == Convert.ToInt32(timeLeft.TotalSeconds))
			{
				return;
			}
			_timeLeft = Convert.ToInt32(timeLeft.TotalSeconds);
			// The text is truncated while _timeLeft is rounded, so 7.6s stores 8 but displays
			// "00:07".
			_timerTxt.TextRenderer.Text = FormatRoundTime(timeLeft);

			// Fires on the call where the rounded seconds become exactly UseHintTime (8) and hints
			// remain, e.g. 7.6s rounds to 8 and shows the bubble.
			if (Convert.ToInt32(timeLeft.TotalSeconds) == UseHintTime && hintCount > 0)
			{
				Bubble_ShowBublbe();	
			}

			// Compares the exact TimeSpan, not the rounded value, so 9.99s already counts as below
			// 10 while 10.0s does not. The flag makes the "5secLeft" indication post only once.
			if (TimeSpan.Compare(timeLeft, TimeSpan.FromSeconds(AlertTime)) < 0 && !_isAlertTime)
			{
				_isAlertTime =true;
				HintTimeIndication_5secLeft();
			}

			// While below the threshold, the alert timer state and the sound are posted on every
			// call that gets past the dedupe check, so roughly once per whole second; at 10s or
			// more the timer goes back to its static state.
			if (TimeSpan.Compare(timeLeft, TimeSpan.FromSeconds(AlertTime)) < 0)
			{
				Timer_10secLeft();

				TimerSounds_10secLeftSound();
			}
			else
			{
				Timer_Static();
			}
		}

		/// <summary>
		/// Zero or negative time shows "00:00". Otherwise whole minutes and seconds are shown, so
		/// 1h05m gives "65:00" and fractions are truncated (9.7s gives "00:09").
		/// </summary>
		private static string FormatRoundTime(TimeSpan timeLeft)
		{
			if (timeLeft.TotalMilliseconds <= 0)
			{
				return "00:00";
			}

			return string.Format("{0:D2}:{1:D2}", (int)timeLeft.TotalMinutes, timeLeft.Seconds);
		}

		/// <summary>
		/// For each slot index it finds "Slot_i" and its placeholder and new-item marker, adds a
		/// freshly created goal item view into the placeholder, and appends a wrapper to
		/// _goalItemSlots in index order. Each call appends GoalItemsCount more entries.
		/// </summary>
		public void InitGoalSlots()
		{
			for (int i = 0; i < GoalItemsCount; i++)
			{
				var slotRoot = _sceneObject.FindById<ControlNode>("Slot_" + i);
				var slotPlaceholder = slotRoot.FindById<ContainerNode>("SlotPlaceholder");
				var newIndication = slotRoot.FindById<ControlNode>("NewIndication");

				var itemView = _uiFactory.CreateAndInitialize<HiddenObjectGameGoalItemView>();
				slotPlaceholder.AddChild(itemView);
				_goalItemSlots.Add(new HiddenObjectGoalItemSlot(itemView, newIndication, slotRoot));
			}
		}

		/// <summary>
		/// Keeps every slot whose item is still in itemsToFind and gives freed slots the next items
		/// not yet shown. Example: slots hold A, B, C and itemsToFind is B, C, D, E; the queue gets
		/// D, E, slot 0 drops A and takes D, slots 1 and 2 keep B and C, and E waits. Slots left
		/// without a candidate get a null model.
		/// </summary>
		public void SetCurrentItems(HiddenObjectRoundItemModel[] itemsToFind)
		{
			// The queue constructor enumerates the filter immediately, so it compares against the
			// slot contents as they were on entry, before the loop below reassigns any slot.
			Queue<HiddenObjectRoundItemModel> freeSlots = new Queue<HiddenObjectRoundItemModel>(
				itemsToFind.Where(item => !this._goalItemSlots.Select(s => s.ItemId).Contains(item.Id)));

			for (int i = 0; i < GoalItemsCount; i++)
			{
				HiddenObjectGoalItemSlot slot = this._goalItemSlots[i];
				if (itemsToFind.Select(item => item.Id).Contains(slot.ItemId))
				{
					continue;
				}

				if (freeSlots.Any())
				{
					HiddenObjectRoundItemModel objectModel = freeSlots.Dequeue();
					// The new item's scene button is activated before the slot takes its model;
					// the item id must be one of the "0" to "49" keys, or this lookup throws.
					_sceneGameItems[objectModel.Id].SetActive(true);
					slot.SetModel(objectModel);
				}
				else
				{
					slot.SetModel(null);
				}
			}
		}

		/// <summary>
		/// Order matters: the goal slots and the item map must exist before SetCurrentItems, which
		/// reads both. Each of the fifty buttons "item_0" to "item_49" is wrapped with its index as
		/// id, forwards accepted clicks as OnItemFound, reports misses through ShowMissClick and
		/// records touch positions.
		/// </summary>
		public void SetModel(HiddenObjectRoundModel model, bool bulbIndicatorEnabled)
		{
			InitGoalSlots();

			for (int i = 0; i < AllItemsCount; i++)
			{
				var buttonNode = _sceneObject.FindById<ButtonNode>("item_" + i);
				var gameItem = new HiddenObjectSceneItem(buttonNode, i.ToString());
				gameItem.OnAcceptedClick += s =>
				{
					OnItemFound(s);
				};
				gameItem.OnMissClick += ShowMissClick;
				buttonNode.TouchEvent += (w, e) => _lastPointerPos = e.Touch.Location;

				_sceneGameItems[i.ToString()] = gameItem;
			}

			// Pushes the initial state: goal slots, the found/total counter, the hint counter and
			// the timer, in that order.
			this.SetCurrentItems(model.GetItemsToFind());
			this.SetFoundItemsCount(model.GetFoundItems().Length, model.Items.Count);
			this.SetHintsCount(model.HintsCount, bulbIndicatorEnabled);
			this.SetTimeLeft(model.GetTimeLeft(), model.HintsCount);
		}

		/// <summary>
		/// Both loops act on every registered item; before SetModel the map is empty and they do
		/// nothing.
		/// </summary>
		public void DisableItems()
		{
			foreach (var gameItem in _sceneGameItems.Values)
			{
				gameItem.DisableButton();
			}
		}

		public void EnableItems()
		{
			foreach (var gameItem in _sceneGameItems.Values)
			{
				gameItem.EnableButton();
			}
		}

		/// <summary>
		/// true shows the black overlay and false hides it.
		/// </summary>
		public void ToggleBlackOverlay(bool enabled)
		{
			if (enabled)
			{
				BlackOverlap_Show();
			}
			else
			{
				BlackOverlap_Hide();
			}
		}

		/// <summary>
		/// Shows the start countdown node, which this view uses as its click blocker.
		/// </summary>
		public void ActivateClickBlocker()
		{
			StartGameCountdown_Show();
		}

		/// <summary>
		/// Empty override, so back-button presses trigger no action from this view.
		/// </summary>
		protected override void OnBackButton()
		{
		}

		/// <summary>
		/// Returns the wrapper for an id "0" to "49"; any other id throws KeyNotFoundException.
		/// </summary>
		public HiddenObjectSceneItem GetItem(string itemId)
		{
			return _sceneGameItems[itemId];
		}

		/// <summary>
		/// Each wrapper below posts one fixed event name to a node's state machine. The strings go
		/// through unchanged, so their exact spelling and casing, such as "Win" beside "inactive",
		/// is what the scene receives.
		/// </summary>
		public void MissTouchArea_Up() { _missTouchArea.PostStateMachineEvent("up"); }

		/// <summary>
		/// Per-item wrappers post the same six events to each of the fifty item buttons; only the
		/// field they target differs.
		/// </summary>
		public void Item_0_Inactive() { _item_0.PostStateMachineEvent("inactive"); }
		public void Item_0_Up() { _item_0.PostStateMachineEvent("up"); }
		public void Item_0_Win() { _item_0.PostStateMachineEvent("Win"); }
		public void Item_0_Hint() { _item_0.PostStateMachineEvent("Hint"); }
		public void Item_0_MissClick() { _item_0.PostStateMachineEvent("MissClick"); }
		public void Item_0_Dis() { _item_0.PostStateMachineEvent("dis"); }

		public void Item_1_Inactive() { _item_1.PostStateMachineEvent("inactive"); }
		public void Item_1_Up() { _item_1.PostStateMachineEvent("up"); }
		public void Item_1_Win() { _item_1.PostStateMachineEvent("Win"); }
		public void Item_1_Hint() { _item_1.PostStateMachineEvent("Hint"); }
		public void Item_1_MissClick() { _item_1.PostStateMachineEvent("MissClick"); }
		public void Item_1_Dis() { _item_1.PostStateMachineEvent("dis"); }

		public void Item_2_Inactive() { _item_2.PostStateMachineEvent("inactive"); }
		public void Item_2_Up() { _item_2.PostStateMachineEvent("up"); }
		public void Item_2_Win() { _item_2.PostStateMachineEvent("Win"); }
		public void Item_2_Hint() { _item_2.PostStateMachineEvent("Hint"); }
		public void Item_2_MissClick() { _item_2.PostStateMachineEvent("MissClick"); }
		public void Item_2_Dis() { _item_2.PostStateMachineEvent("dis"); }

		public void Item_3_Inactive() { _item_3.PostStateMachineEvent("inactive"); }
		public void Item_3_Up() { _item_3.PostStateMachineEvent("up"); }
		public void Item_3_Win() { _item_3.PostStateMachineEvent("Win"); }
		public void Item_3_Hint() { _item_3.PostStateMachineEvent("Hint"); }
		public void Item_3_MissClick() { _item_3.PostStateMachineEvent("MissClick"); }
		public void Item_3_Dis() { _item_3.PostStateMachineEvent("dis"); }

		public void Item_4_Inactive() { _item_4.PostStateMachineEvent("inactive"); }
		public void Item_4_Up() { _item_4.PostStateMachineEvent("up"); }
		public void Item_4_Win() { _item_4.PostStateMachineEvent("Win"); }
		public void Item_4_Hint() { _item_4.PostStateMachineEvent("Hint"); }
		public void Item_4_MissClick() { _item_4.PostStateMachineEvent("MissClick"); }
		public void Item_4_Dis() { _item_4.PostStateMachineEvent("dis"); }

		public void Item_5_Inactive() { _item_5.PostStateMachineEvent("inactive"); }
		public void Item_5_Up() { _item_5.PostStateMachineEvent("up"); }
		public void Item_5_Win() { _item_5.PostStateMachineEvent("Win"); }
		public void Item_5_Hint() { _item_5.PostStateMachineEvent("Hint"); }
		public void Item_5_MissClick() { _item_5.PostStateMachineEvent("MissClick"); }
		public void Item_5_Dis() { _item_5.PostStateMachineEvent("dis"); }

		public void Item_6_Inactive() { _item_6.PostStateMachineEvent("inactive"); }
		public void Item_6_Up() { _item_6.PostStateMachineEvent("up"); }
		public void Item_6_Win() { _item_6.PostStateMachineEvent("Win"); }
		public void Item_6_Hint() { _item_6.PostStateMachineEvent("Hint"); }
		public void Item_6_MissClick() { _item_6.PostStateMachineEvent("MissClick"); }
		public void Item_6_Dis() { _item_6.PostStateMachineEvent("dis"); }

		public void Item_7_Inactive() { _item_7.PostStateMachineEvent("inactive"); }
		public void Item_7_Up() { _item_7.PostStateMachineEvent("up"); }
		public void Item_7_Win() { _item_7.PostStateMachineEvent("Win"); }
		public void Item_7_Hint() { _item_7.PostStateMachineEvent("Hint"); }
		public void Item_7_MissClick() { _item_7.PostStateMachineEvent("MissClick"); }
		public void Item_7_Dis() { _item_7.PostStateMachineEvent("dis"); }

		public void Item_8_Inactive() { _item_8.PostStateMachineEvent("inactive"); }
		public void Item_8_Up() { _item_8.PostStateMachineEvent("up"); }
		public void Item_8_Win() { _item_8.PostStateMachineEvent("Win"); }
		public void Item_8_Hint() { _item_8.PostStateMachineEvent("Hint"); }
		public void Item_8_MissClick() { _item_8.PostStateMachineEvent("MissClick"); }
		public void Item_8_Dis() { _item_8.PostStateMachineEvent("dis"); }

		public void Item_9_Inactive() { _item_9.PostStateMachineEvent("inactive"); }
		public void Item_9_Up() { _item_9.PostStateMachineEvent("up"); }
		public void Item_9_Win() { _item_9.PostStateMachineEvent("Win"); }
		public void Item_9_Hint() { _item_9.PostStateMachineEvent("Hint"); }
		public void Item_9_MissClick() { _item_9.PostStateMachineEvent("MissClick"); }
		public void Item_9_Dis() { _item_9.PostStateMachineEvent("dis"); }

		public void Item_10_Inactive() { _item_10.PostStateMachineEvent("inactive"); }
		public void Item_10_Up() { _item_10.PostStateMachineEvent("up"); }
		public void Item_10_Win() { _item_10.PostStateMachineEvent("Win"); }
		public void Item_10_Hint() { _item_10.PostStateMachineEvent("Hint"); }
		public void Item_10_MissClick() { _item_10.PostStateMachineEvent("MissClick"); }
		public void Item_10_Dis() { _item_10.PostStateMachineEvent("dis"); }

		public void Item_11_Inactive() { _item_11.PostStateMachineEvent("inactive"); }
		public void Item_11_Up() { _item_11.PostStateMachineEvent("up"); }
		public void Item_11_Win() { _item_11.PostStateMachineEvent("Win"); }
		public void Item_11_Hint() { _item_11.PostStateMachineEvent("Hint"); }
		public void Item_11_MissClick() { _item_11.PostStateMachineEvent("MissClick"); }
		public void Item_11_Dis() { _item_11.PostStateMachineEvent("dis"); }

		public void Item_12_Inactive() { _item_12.PostStateMachineEvent("inactive"); }
		public void Item_12_Up() { _item_12.PostStateMachineEvent("up"); }
		public void Item_12_Win() { _item_12.PostStateMachineEvent("Win"); }
		public void Item_12_Hint() { _item_12.PostStateMachineEvent("Hint"); }
		public void Item_12_MissClick() { _item_12.PostStateMachineEvent("MissClick"); }
		public void Item_12_Dis() { _item_12.PostStateMachineEvent("dis"); }

		public void Item_13_Inactive() { _item_13.PostStateMachineEvent("inactive"); }
		public void Item_13_Up() { _item_13.PostStateMachineEvent("up"); }
		public void Item_13_Win() { _item_13.PostStateMachineEvent("Win"); }
		public void Item_13_Hint() { _item_13.PostStateMachineEvent("Hint"); }
		public void Item_13_MissClick() { _item_13.PostStateMachineEvent("MissClick"); }
		public void Item_13_Dis() { _item_13.PostStateMachineEvent("dis"); }

		public void Item_14_Inactive() { _item_14.PostStateMachineEvent("inactive"); }
		public void Item_14_Up() { _item_14.PostStateMachineEvent("up"); }
		public void Item_14_Win() { _item_14.PostStateMachineEvent("Win"); }
		public void Item_14_Hint() { _item_14.PostStateMachineEvent("Hint"); }
		public void Item_14_MissClick() { _item_14.PostStateMachineEvent("MissClick"); }
		public void Item_14_Dis() { _item_14.PostStateMachineEvent("dis"); }

		public void Item_15_Inactive() { _item_15.PostStateMachineEvent("inactive"); }
		public void Item_15_Up() { _item_15.PostStateMachineEvent("up"); }
		public void Item_15_Win() { _item_15.PostStateMachineEvent("Win"); }
		public void Item_15_Hint() { _item_15.PostStateMachineEvent("Hint"); }
		public void Item_15_MissClick() { _item_15.PostStateMachineEvent("MissClick"); }
		public void Item_15_Dis() { _item_15.PostStateMachineEvent("dis"); }

		public void Item_16_Inactive() { _item_16.PostStateMachineEvent("inactive"); }
		public void Item_16_Up() { _item_16.PostStateMachineEvent("up"); }
		public void Item_16_Win() { _item_16.PostStateMachineEvent("Win"); }
		public void Item_16_Hint() { _item_16.PostStateMachineEvent("Hint"); }
		public void Item_16_MissClick() { _item_16.PostStateMachineEvent("MissClick"); }
		public void Item_16_Dis() { _item_16.PostStateMachineEvent("dis"); }

		public void Item_17_Inactive() { _item_17.PostStateMachineEvent("inactive"); }
		public void Item_17_Up() { _item_17.PostStateMachineEvent("up"); }
		public void Item_17_Win() { _item_17.PostStateMachineEvent("Win"); }
		public void Item_17_Hint() { _item_17.PostStateMachineEvent("Hint"); }
		public void Item_17_MissClick() { _item_17.PostStateMachineEvent("MissClick"); }
		public void Item_17_Dis() { _item_17.PostStateMachineEvent("dis"); }

		public void Item_18_Inactive() { _item_18.PostStateMachineEvent("inactive"); }
		public void Item_18_Up() { _item_18.PostStateMachineEvent("up"); }
		public void Item_18_Win() { _item_18.PostStateMachineEvent("Win"); }
		public void Item_18_Hint() { _item_18.PostStateMachineEvent("Hint"); }
		public void Item_18_MissClick() { _item_18.PostStateMachineEvent("MissClick"); }
		public void Item_18_Dis() { _item_18.PostStateMachineEvent("dis"); }

		public void Item_19_Inactive() { _item_19.PostStateMachineEvent("inactive"); }
		public void Item_19_Up() { _item_19.PostStateMachineEvent("up"); }
		public void Item_19_Win() { _item_19.PostStateMachineEvent("Win"); }
		public void Item_19_Hint() { _item_19.PostStateMachineEvent("Hint"); }
		public void Item_19_MissClick() { _item_19.PostStateMachineEvent("MissClick"); }
		public void Item_19_Dis() { _item_19.PostStateMachineEvent("dis"); }

		public void Item_20_Inactive() { _item_20.PostStateMachineEvent("inactive"); }
		public void Item_20_Up() { _item_20.PostStateMachineEvent("up"); }
		public void Item_20_Win() { _item_20.PostStateMachineEvent("Win"); }
		public void Item_20_Hint() { _item_20.PostStateMachineEvent("Hint"); }
		public void Item_20_MissClick() { _item_20.PostStateMachineEvent("MissClick"); }
		public void Item_20_Dis() { _item_20.PostStateMachineEvent("dis"); }

		public void Item_21_Inactive() { _item_21.PostStateMachineEvent("inactive"); }
		public void Item_21_Up() { _item_21.PostStateMachineEvent("up"); }
		public void Item_21_Win() { _item_21.PostStateMachineEvent("Win"); }
		public void Item_21_Hint() { _item_21.PostStateMachineEvent("Hint"); }
		public void Item_21_MissClick() { _item_21.PostStateMachineEvent("MissClick"); }
		public void Item_21_Dis() { _item_21.PostStateMachineEvent("dis"); }

		public void Item_22_Inactive() { _item_22.PostStateMachineEvent("inactive"); }
		public void Item_22_Up() { _item_22.PostStateMachineEvent("up"); }
		public void Item_22_Win() { _item_22.PostStateMachineEvent("Win"); }
		public void Item_22_Hint() { _item_22.PostStateMachineEvent("Hint"); }
		public void Item_22_MissClick() { _item_22.PostStateMachineEvent("MissClick"); }
		public void Item_22_Dis() { _item_22.PostStateMachineEvent("dis"); }

		public void Item_23_Inactive() { _item_23.PostStateMachineEvent("inactive"); }
		public void Item_23_Up() { _item_23.PostStateMachineEvent("up"); }
		public void Item_23_Win() { _item_23.PostStateMachineEvent("Win"); }
		public void Item_23_Hint() { _item_23.PostStateMachineEvent("Hint"); }
		public void Item_23_MissClick() { _item_23.PostStateMachineEvent("MissClick"); }
		public void Item_23_Dis() { _item_23.PostStateMachineEvent("dis"); }

		public void Item_24_Inactive() { _item_24.PostStateMachineEvent("inactive"); }
		public void Item_24_Up() { _item_24.PostStateMachineEvent("up"); }
		public void Item_24_Win() { _item_24.PostStateMachineEvent("Win"); }
		public void Item_24_Hint() { _item_24.PostStateMachineEvent("Hint"); }
		public void Item_24_MissClick() { _item_24.PostStateMachineEvent("MissClick"); }
		public void Item_24_Dis() { _item_24.PostStateMachineEvent("dis"); }

		public void Item_25_Inactive() { _item_25.PostStateMachineEvent("inactive"); }
		public void Item_25_Up() { _item_25.PostStateMachineEvent("up"); }
		public void Item_25_Win() { _item_25.PostStateMachineEvent("Win"); }
		public void Item_25_Hint() { _item_25.PostStateMachineEvent("Hint"); }
		public void Item_25_MissClick() { _item_25.PostStateMachineEvent("MissClick"); }
		public void Item_25_Dis() { _item_25.PostStateMachineEvent("dis"); }

		public void Item_26_Inactive() { _item_26.PostStateMachineEvent("inactive"); }
		public void Item_26_Up() { _item_26.PostStateMachineEvent("up"); }
		public void Item_26_Win() { _item_26.PostStateMachineEvent("Win"); }
		public void Item_26_Hint() { _item_26.PostStateMachineEvent("Hint"); }
		public void Item_26_MissClick() { _item_26.PostStateMachineEvent("MissClick"); }
		public void Item_26_Dis() { _item_26.PostStateMachineEvent("dis"); }

		public void Item_27_Inactive() { _item_27.PostStateMachineEvent("inactive"); }
		public void Item_27_Up() { _item_27.PostStateMachineEvent("up"); }
		public void Item_27_Win() { _item_27.PostStateMachineEvent("Win"); }
		public void Item_27_Hint() { _item_27.PostStateMachineEvent("Hint"); }
		public void Item_27_MissClick() { _item_27.PostStateMachineEvent("MissClick"); }
		public void Item_27_Dis() { _item_27.PostStateMachineEvent("dis"); }

		public void Item_28_Inactive() { _item_28.PostStateMachineEvent("inactive"); }
		public void Item_28_Up() { _item_28.PostStateMachineEvent("up"); }
		public void Item_28_Win() { _item_28.PostStateMachineEvent("Win"); }
		public void Item_28_Hint() { _item_28.PostStateMachineEvent("Hint"); }
		public void Item_28_MissClick() { _item_28.PostStateMachineEvent("MissClick"); }
		public void Item_28_Dis() { _item_28.PostStateMachineEvent("dis"); }

		public void Item_29_Inactive() { _item_29.PostStateMachineEvent("inactive"); }
		public void Item_29_Up() { _item_29.PostStateMachineEvent("up"); }
		public void Item_29_Win() { _item_29.PostStateMachineEvent("Win"); }
		public void Item_29_Hint() { _item_29.PostStateMachineEvent("Hint"); }
		public void Item_29_MissClick() { _item_29.PostStateMachineEvent("MissClick"); }
		public void Item_29_Dis() { _item_29.PostStateMachineEvent("dis"); }

		public void Item_30_Inactive() { _item_30.PostStateMachineEvent("inactive"); }
		public void Item_30_Up() { _item_30.PostStateMachineEvent("up"); }
		public void Item_30_Win() { _item_30.PostStateMachineEvent("Win"); }
		public void Item_30_Hint() { _item_30.PostStateMachineEvent("Hint"); }
		public void Item_30_MissClick() { _item_30.PostStateMachineEvent("MissClick"); }
		public void Item_30_Dis() { _item_30.PostStateMachineEvent("dis"); }

		public void Item_31_Inactive() { _item_31.PostStateMachineEvent("inactive"); }
		public void Item_31_Up() { _item_31.PostStateMachineEvent("up"); }
		public void Item_31_Win() { _item_31.PostStateMachineEvent("Win"); }
		public void Item_31_Hint() { _item_31.PostStateMachineEvent("Hint"); }
		public void Item_31_MissClick() { _item_31.PostStateMachineEvent("MissClick"); }
		public void Item_31_Dis() { _item_31.PostStateMachineEvent("dis"); }

		public void Item_32_Inactive() { _item_32.PostStateMachineEvent("inactive"); }
		public void Item_32_Up() { _item_32.PostStateMachineEvent("up"); }
		public void Item_32_Win() { _item_32.PostStateMachineEvent("Win"); }
		public void Item_32_Hint() { _item_32.PostStateMachineEvent("Hint"); }
		public void Item_32_MissClick() { _item_32.PostStateMachineEvent("MissClick"); }
		public void Item_32_Dis() { _item_32.PostStateMachineEvent("dis"); }

		public void Item_33_Inactive() { _item_33.PostStateMachineEvent("inactive"); }
		public void Item_33_Up() { _item_33.PostStateMachineEvent("up"); }
		public void Item_33_Win() { _item_33.PostStateMachineEvent("Win"); }
		public void Item_33_Hint() { _item_33.PostStateMachineEvent("Hint"); }
		public void Item_33_MissClick() { _item_33.PostStateMachineEvent("MissClick"); }
		public void Item_33_Dis() { _item_33.PostStateMachineEvent("dis"); }

		public void Item_34_Inactive() { _item_34.PostStateMachineEvent("inactive"); }
		public void Item_34_Up() { _item_34.PostStateMachineEvent("up"); }
		public void Item_34_Win() { _item_34.PostStateMachineEvent("Win"); }
		public void Item_34_Hint() { _item_34.PostStateMachineEvent("Hint"); }
		public void Item_34_MissClick() { _item_34.PostStateMachineEvent("MissClick"); }
		public void Item_34_Dis() { _item_34.PostStateMachineEvent("dis"); }

		public void Item_35_Inactive() { _item_35.PostStateMachineEvent("inactive"); }
		public void Item_35_Up() { _item_35.PostStateMachineEvent("up"); }
		public void Item_35_Win() { _item_35.PostStateMachineEvent("Win"); }
		public void Item_35_Hint() { _item_35.PostStateMachineEvent("Hint"); }
		public void Item_35_MissClick() { _item_35.PostStateMachineEvent("MissClick"); }
		public void Item_35_Dis() { _item_35.PostStateMachineEvent("dis"); }

		public void Item_36_Inactive() { _item_36.PostStateMachineEvent("inactive"); }
		public void Item_36_Up() { _item_36.PostStateMachineEvent("up"); }
		public void Item_36_Win() { _item_36.PostStateMachineEvent("Win"); }
		public void Item_36_Hint() { _item_36.PostStateMachineEvent("Hint"); }
		public void Item_36_MissClick() { _item_36.PostStateMachineEvent("MissClick"); }
		public void Item_36_Dis() { _item_36.PostStateMachineEvent("dis"); }

		public void Item_37_Inactive() { _item_37.PostStateMachineEvent("inactive"); }
		public void Item_37_Up() { _item_37.PostStateMachineEvent("up"); }
		public void Item_37_Win() { _item_37.PostStateMachineEvent("Win"); }
		public void Item_37_Hint() { _item_37.PostStateMachineEvent("Hint"); }
		public void Item_37_MissClick() { _item_37.PostStateMachineEvent("MissClick"); }
		public void Item_37_Dis() { _item_37.PostStateMachineEvent("dis"); }

		public void Item_38_Inactive() { _item_38.PostStateMachineEvent("inactive"); }
		public void Item_38_Up() { _item_38.PostStateMachineEvent("up"); }
		public void Item_38_Win() { _item_38.PostStateMachineEvent("Win"); }
		public void Item_38_Hint() { _item_38.PostStateMachineEvent("Hint"); }
		public void Item_38_MissClick() { _item_38.PostStateMachineEvent("MissClick"); }
		public void Item_38_Dis() { _item_38.PostStateMachineEvent("dis"); }

		public void Item_39_Inactive() { _item_39.PostStateMachineEvent("inactive"); }
		public void Item_39_Up() { _item_39.PostStateMachineEvent("up"); }
		public void Item_39_Win() { _item_39.PostStateMachineEvent("Win"); }
		public void Item_39_Hint() { _item_39.PostStateMachineEvent("Hint"); }
		public void Item_39_MissClick() { _item_39.PostStateMachineEvent("MissClick"); }
		public void Item_39_Dis() { _item_39.PostStateMachineEvent("dis"); }

		public void Item_40_Inactive() { _item_40.PostStateMachineEvent("inactive"); }
		public void Item_40_Up() { _item_40.PostStateMachineEvent("up"); }
		public void Item_40_Win() { _item_40.PostStateMachineEvent("Win"); }
		public void Item_40_Hint() { _item_40.PostStateMachineEvent("Hint"); }
		public void Item_40_MissClick() { _item_40.PostStateMachineEvent("MissClick"); }
		public void Item_40_Dis() { _item_40.PostStateMachineEvent("dis"); }

		public void Item_41_Inactive() { _item_41.PostStateMachineEvent("inactive"); }
		public void Item_41_Up() { _item_41.PostStateMachineEvent("up"); }
		public void Item_41_Win() { _item_41.PostStateMachineEvent("Win"); }
		public void Item_41_Hint() { _item_41.PostStateMachineEvent("Hint"); }
		public void Item_41_MissClick() { _item_41.PostStateMachineEvent("MissClick"); }
		public void Item_41_Dis() { _item_41.PostStateMachineEvent("dis"); }

		public void Item_42_Inactive() { _item_42.PostStateMachineEvent("inactive"); }
		public void Item_42_Up() { _item_42.PostStateMachineEvent("up"); }
		public void Item_42_Win() { _item_42.PostStateMachineEvent("Win"); }
		public void Item_42_Hint() { _item_42.PostStateMachineEvent("Hint"); }
		public void Item_42_MissClick() { _item_42.PostStateMachineEvent("MissClick"); }
		public void Item_42_Dis() { _item_42.PostStateMachineEvent("dis"); }

		public void Item_43_Inactive() { _item_43.PostStateMachineEvent("inactive"); }
		public void Item_43_Up() { _item_43.PostStateMachineEvent("up"); }
		public void Item_43_Win() { _item_43.PostStateMachineEvent("Win"); }
		public void Item_43_Hint() { _item_43.PostStateMachineEvent("Hint"); }
		public void Item_43_MissClick() { _item_43.PostStateMachineEvent("MissClick"); }
		public void Item_43_Dis() { _item_43.PostStateMachineEvent("dis"); }

		public void Item_44_Inactive() { _item_44.PostStateMachineEvent("inactive"); }
		public void Item_44_Up() { _item_44.PostStateMachineEvent("up"); }
		public void Item_44_Win() { _item_44.PostStateMachineEvent("Win"); }
		public void Item_44_Hint() { _item_44.PostStateMachineEvent("Hint"); }
		public void Item_44_MissClick() { _item_44.PostStateMachineEvent("MissClick"); }
		public void Item_44_Dis() { _item_44.PostStateMachineEvent("dis"); }

		public void Item_45_Inactive() { _item_45.PostStateMachineEvent("inactive"); }
		public void Item_45_Up() { _item_45.PostStateMachineEvent("up"); }
		public void Item_45_Win() { _item_45.PostStateMachineEvent("Win"); }
		public void Item_45_Hint() { _item_45.PostStateMachineEvent("Hint"); }
		public void Item_45_MissClick() { _item_45.PostStateMachineEvent("MissClick"); }
		public void Item_45_Dis() { _item_45.PostStateMachineEvent("dis"); }

		public void Item_46_Inactive() { _item_46.PostStateMachineEvent("inactive"); }
		public void Item_46_Up() { _item_46.PostStateMachineEvent("up"); }
		public void Item_46_Win() { _item_46.PostStateMachineEvent("Win"); }
		public void Item_46_Hint() { _item_46.PostStateMachineEvent("Hint"); }
		public void Item_46_MissClick() { _item_46.PostStateMachineEvent("MissClick"); }
		public void Item_46_Dis() { _item_46.PostStateMachineEvent("dis"); }

		public void Item_47_Inactive() { _item_47.PostStateMachineEvent("inactive"); }
		public void Item_47_Up() { _item_47.PostStateMachineEvent("up"); }
		public void Item_47_Win() { _item_47.PostStateMachineEvent("Win"); }
		public void Item_47_Hint() { _item_47.PostStateMachineEvent("Hint"); }
		public void Item_47_MissClick() { _item_47.PostStateMachineEvent("MissClick"); }
		public void Item_47_Dis() { _item_47.PostStateMachineEvent("dis"); }

		public void Item_48_Inactive() { _item_48.PostStateMachineEvent("inactive"); }
		public void Item_48_Up() { _item_48.PostStateMachineEvent("up"); }
		public void Item_48_Win() { _item_48.PostStateMachineEvent("Win"); }
		public void Item_48_Hint() { _item_48.PostStateMachineEvent("Hint"); }
		public void Item_48_MissClick() { _item_48.PostStateMachineEvent("MissClick"); }
		public void Item_48_Dis() { _item_48.PostStateMachineEvent("dis"); }

		public void Item_49_Inactive() { _item_49.PostStateMachineEvent("inactive"); }
		public void Item_49_Up() { _item_49.PostStateMachineEvent("up"); }
		public void Item_49_Win() { _item_49.PostStateMachineEvent("Win"); }
		public void Item_49_Hint() { _item_49.PostStateMachineEvent("Hint"); }
		public void Item_49_MissClick() { _item_49.PostStateMachineEvent("MissClick"); }
		public void Item_49_Dis() { _item_49.PostStateMachineEvent("dis"); }

		/// <summary>
		/// Slot wrappers post open, close and hide events to each slot, and show or hide events to
		/// its new-item marker.
		/// </summary>
		public void Slot_2_HideSlot() { _slot_2.PostStateMachineEvent("hideSlot"); }
		public void Slot_2_Open() { _slot_2.PostStateMachineEvent("open"); }
		public void Slot_2_Close() { _slot_2.PostStateMachineEvent("close"); }
		public void Slot_2NewIndication_Hide() { _slot_2NewIndication.PostStateMachineEvent("hide"); }
		public void Slot_2NewIndication_Show() { _slot_2NewIndication.PostStateMachineEvent("show"); }
		public void Slot_1_HideSlot() { _slot_1.PostStateMachineEvent("hideSlot"); }
		public void Slot_1_Open() { _slot_1.PostStateMachineEvent("open"); }
		public void Slot_1_Close() { _slot_1.PostStateMachineEvent("close"); }
		public void Slot_1NewIndication_Hide() { _slot_1NewIndication.PostStateMachineEvent("hide"); }
		public void Slot_1NewIndication_Show() { _slot_1NewIndication.PostStateMachineEvent("show"); }
		public void Slot_0_HideSlot() { _slot_0.PostStateMachineEvent("hideSlot"); }
		public void Slot_0_Open() { _slot_0.PostStateMachineEvent("open"); }
		public void Slot_0_Close() { _slot_0.PostStateMachineEvent("close"); }
		public void Slot_0NewIndication_Hide() { _slot_0NewIndication.PostStateMachineEvent("hide"); }
		public void Slot_0NewIndication_Show() { _slot_0NewIndication.PostStateMachineEvent("show"); }
		/// <summary>
		/// Used by SetTimeLeft: "static" at or above the alert threshold, "10secLeft" below it.
		/// </summary>
		public void Timer_Static() { _timer.PostStateMachineEvent("static"); }
		public void Timer_10secLeft() { _timer.PostStateMachineEvent("10secLeft"); }
		public void HintBtn_NoSoundDown() { _hintBtn.PostStateMachineEvent("noSoundDown"); }
		public void HintBtn_YesSoundDown() { _hintBtn.PostStateMachineEvent("yesSoundDown"); }
		public void HintBtn_Up() { _hintBtn.PostStateMachineEvent("up"); }
		/// <summary>
		/// The "finishedHints" variants are chosen by SetHintsCount and "5secLeft" by SetTimeLeft
		/// when the alert starts.
		/// </summary>
		public void HintTimeIndication_Main() { _hintTimeIndication.PostStateMachineEvent("main"); }
		public void HintTimeIndication_FinishedHintsMain() { _hintTimeIndication.PostStateMachineEvent("finishedHintsMain"); }
		public void HintTimeIndication_FinishedHints5sec() { _hintTimeIndication.PostStateMachineEvent("finishedHints5sec"); }
		public void HintTimeIndication_5secLeft() { _hintTimeIndication.PostStateMachineEvent("5secLeft"); }
		/// <summary>
		/// SetHintsCount posts show when at least one hint remains and hide otherwise.
		/// </summary>
		public void HintActive_Show() { _hintActive.PostStateMachineEvent("show"); }
		public void HintActive_Hide() { _hintActive.PostStateMachineEvent("hide"); }
		/// <summary>
		/// Hidden by a tap on the bubble button and shown by SetTimeLeft at UseHintTime.
		/// </summary>
		public void Bubble_HideBubble() { _bubble.PostStateMachineEvent("hideBubble"); }
		public void Bubble_ShowBublbe() { _bubble.PostStateMachineEvent("showBublbe"); }
		public void BubbleBtn_Up() { _bubbleBtn.PostStateMachineEvent("up"); }
		/// <summary>
		/// SetHintsCount switches between these two counter looks.
		/// </summary>
		public void HintsCounter_Default() { _hintsCounter.PostStateMachineEvent("default"); }
		public void HintsCounter_PurchasingHints() { _hintsCounter.PostStateMachineEvent("purchasingHints"); }
		public void MissClick_Hide() { _missClick.PostStateMachineEvent("hide"); }
		/// <summary>
		/// Posted by ShowMissClick after it moves the marker to the touch point.
		/// </summary>
		public void MissClick_Show() { _missClick.PostStateMachineEvent("show"); }
		public void HintParticleState_Hide() { _hintParticleState.PostStateMachineEvent("hide"); }
		/// <summary>
		/// ShowHint posts show before the flight starts and hide once the animator finishes.
		/// </summary>
		public void HintParticleState_Show() { _hintParticleState.PostStateMachineEvent("show"); }
		public void StartGameCountdown_Hide() { _startGameCountdown.PostStateMachineEvent("hide"); }
		/// <summary>
		/// Posted by ActivateClickBlocker.
		/// </summary>
		public void StartGameCountdown_Show() { _startGameCountdown.PostStateMachineEvent("show"); }
		public void CountdownBtn_Up() { _countdownBtn.PostStateMachineEvent("up"); }
		public void BlackOverlap_Hide() { _blackOverlap.PostStateMachineEvent("hide"); }
		/// <summary>
		/// Posted by ToggleBlackOverlay.
		/// </summary>
		public void BlackOverlap_Show() { _blackOverlap.PostStateMachineEvent("show"); }
		public void TimerSounds_Default() { _timerSounds.PostStateMachineEvent("default"); }
		public void TimerSounds_1secSound() { _timerSounds.PostStateMachineEvent("1secSound"); }
		/// <summary>
		/// Posted by SetTimeLeft on each whole-second change below the alert threshold.
		/// </summary>
		public void TimerSounds_10secLeftSound() { _timerSounds.PostStateMachineEvent("10secLeftSound"); }
		public void TutorialTouchArea_Hide() { _tutorialTouchArea.PostStateMachineEvent("hide"); }
		/// <summary>
		/// ChangeTouchAreaVisibility posts hide when passed true and show when passed false.
		/// </summary>
		public void TutorialTouchArea_Show() { _tutorialTouchArea.PostStateMachineEvent("show"); }
		public void TutorialTouch_Up() { _tutorialTouch.PostStateMachineEvent("up"); }

		/// <summary>
		/// Top-level nodes are found from the scene root first, because the nested lookups that
		/// follow search inside them (timer, hint container, slots, countdown and tutorial area).
		/// The base implementation runs only after every field is assigned.
		/// </summary>
		protected override void InitializeComponents()
		{
			_missTouchArea = _sceneObject.FindById<ButtonNode>("MissTouchArea");
			_item_0 = _sceneObject.FindById<ButtonNode>("item_0");
			_item_1 = _sceneObject.FindById<ButtonNode>("item_1");
			_item_2 = _sceneObject.FindById<ButtonNode>("item_2");
			_item_3 = _sceneObject.FindById<ButtonNode>("item_3");
			_item_4 = _sceneObject.FindById<ButtonNode>("item_4");
			_item_5 = _sceneObject.FindById<ButtonNode>("item_5");
			_item_6 = _sceneObject.FindById<ButtonNode>("item_6");
			_item_7 = _sceneObject.FindById<ButtonNode>("item_7");
			_item_8 = _sceneObject.FindById<ButtonNode>("item_8");
			_item_9 = _sceneObject.FindById<ButtonNode>("item_9");
			_item_10 = _sceneObject.FindById<ButtonNode>("item_10");
			_item_11 = _sceneObject.FindById<ButtonNode>("item_11");
			_item_12 = _sceneObject.FindById<ButtonNode>("item_12");
			_item_13 = _sceneObject.FindById<ButtonNode>("item_13");
			_item_14 = _sceneObject.FindById<ButtonNode>("item_14");
			_item_15 = _sceneObject.FindById<ButtonNode>("item_15");
			_item_16 = _sceneObject.FindById<ButtonNode>("item_16");
			_item_17 = _sceneObject.FindById<ButtonNode>("item_17");
			_item_18 = _sceneObject.FindById<ButtonNode>("item_18");
			_item_19 = _sceneObject.FindById<ButtonNode>("item_19");
			_item_20 = _sceneObject.FindById<ButtonNode>("item_20");
			_item_21 = _sceneObject.FindById<ButtonNode>("item_21");
			_item_22 = _sceneObject.FindById<ButtonNode>("item_22");
			_item_23 = _sceneObject.FindById<ButtonNode>("item_23");
			_item_24 = _sceneObject.FindById<ButtonNode>("item_24");
			_item_25 = _sceneObject.FindById<ButtonNode>("item_25");
			_item_26 = _sceneObject.FindById<ButtonNode>("item_26");
			_item_27 = _sceneObject.FindById<ButtonNode>("item_27");
			_item_28 = _sceneObject.FindById<ButtonNode>("item_28");
			_item_29 = _sceneObject.FindById<ButtonNode>("item_29");
			_item_30 = _sceneObject.FindById<ButtonNode>("item_30");
			_item_31 = _sceneObject.FindById<ButtonNode>("item_31");
			_item_32 = _sceneObject.FindById<ButtonNode>("item_32");
			_item_33 = _sceneObject.FindById<ButtonNode>("item_33");
			_item_34 = _sceneObject.FindById<ButtonNode>("item_34");
			_item_35 = _sceneObject.FindById<ButtonNode>("item_35");
			_item_36 = _sceneObject.FindById<ButtonNode>("item_36");
			_item_37 = _sceneObject.FindById<ButtonNode>("item_37");
			_item_38 = _sceneObject.FindById<ButtonNode>("item_38");
			_item_39 = _sceneObject.FindById<ButtonNode>("item_39");
			_item_40 = _sceneObject.FindById<ButtonNode>("item_40");
			_item_41 = _sceneObject.FindById<ButtonNode>("item_41");
			_item_42 = _sceneObject.FindById<ButtonNode>("item_42");
			_item_43 = _sceneObject.FindById<ButtonNode>("item_43");
			_item_44 = _sceneObject.FindById<ButtonNode>("item_44");
			_item_45 = _sceneObject.FindById<ButtonNode>("item_45");
			_item_46 = _sceneObject.FindById<ButtonNode>("item_46");
			_item_47 = _sceneObject.FindById<ButtonNode>("item_47");
			_item_48 = _sceneObject.FindById<ButtonNode>("item_48");
			_item_49 = _sceneObject.FindById<ButtonNode>("item_49");
			_itemsValue = _sceneObject.FindById<BitmapTextNode>("ItemsValue");
			_slot_2 = _sceneObject.FindById<ControlNode>("Slot_2");
			_slot_1 = _sceneObject.FindById<ControlNode>("Slot_1");
			_slot_0 = _sceneObject.FindById<ControlNode>("Slot_0");
			_timer = _sceneObject.FindById<ControlNode>("Timer");
			_hintContainer = _sceneObject.FindById<ContainerNode>("HintContainer");
			_missClick = _sceneObject.FindById<ControlNode>("MissClick");
			_hintParticleState = _sceneObject.FindById<ControlNode>("HintParticleState");
			_startGameCountdown = _sceneObject.FindById<ControlNode>("StartGameCountdown");
			_blackOverlap = _sceneObject.FindById<ControlNode>("blackOverlap");
			_timerSounds = _sceneObject.FindById<ControlNode>("TimerSounds");
			_tutorialPlaceholder = _sceneObject.FindById<ControlNode>("TutorialPlaceholder");
			_tutorialTouchArea = _sceneObject.FindById<ControlNode>("TutorialTouchArea");
			// Children of the timer node are found only after _timer is set above; the same holds
			// for each parent-then-child pair below.
			_progressBar = _timer.FindById<ProgressBarNode>("ProgressBar");
			_timerTxt = _timer.FindById<BitmapTextNode>("TimerTxt");
			_hintBtn = _hintContainer.FindById<ButtonNode>("HintBtn");
			_bubble = _hintContainer.FindById<ControlNode>("Bubble");
			_hintsCounter = _hintContainer.FindById<ControlNode>("hintsCounter");
			_countdownBtn = _startGameCountdown.FindById<ButtonNode>("CountdownBtn");
			_tutorialTouch = _tutorialTouchArea.FindById<ButtonNode>("TutorialTouch");
			// Each slot has children with the same ids "SlotPlaceholder" and "NewIndication", so
			// they are found relative to their own slot rather than from the root.
			_slot_2SlotPlaceholder = _slot_2.FindById<ContainerNode>("SlotPlaceholder");
			_slot_1SlotPlaceholder = _slot_1.FindById<ContainerNode>("SlotPlaceholder");
			_slot_0SlotPlaceholder = _slot_0.FindById<ContainerNode>("SlotPlaceholder");
			_slot_2NewIndication = _slot_2.FindById<ControlNode>("NewIndication");
			_slot_1NewIndication = _slot_1.FindById<ControlNode>("NewIndication");
			_slot_0NewIndication = _slot_0.FindById<ControlNode>("NewIndication");
			// The indication node is nested under the hint button, and _hintActive lies one level
			// deeper inside it, so these lookups must keep this order.
			_hintTimeIndication = _hintBtn.FindById<ControlNode>("HintTimeIndication");
			_bubbleBtn = _bubble.FindById<ButtonNode>("bubbleBtn");
			_hintsTxt = _hintsCounter.FindById<BitmapTextNode>("HintsTxt");
			_hintActive = _hintTimeIndication.FindById<ControlNode>("HintActive");
			_rt = _bubbleBtn.FindById<RenderTargetNode>("rt");
			base.InitializeComponents();
		}
	}
}
