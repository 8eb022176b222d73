/*
 * Drives a hidden-object machine side panel whose visuals are animated by named state-machine
 * events posted to nodes found by id in a scene object. InitializeComponents binds the node
 * fields, the constructor wires button clicks to the public events and internal show/hide calls,
 * and callers then push items, progress, availability and a countdown into the view. A repeating
 * GameTimer recomputes the remaining time from a stored UTC end time on each tick, and the same
 * tick auto-hides the bet indicator once it has gone 3000 ms without being shown again. Panel mode
 * (widget or buttons) is tracked in ShowingMode and changed through ShowButton and HideButton.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.Localization.API.PluralText;
using TextHelpers = Monosyne.Ext.Utils.TextHelpers;
using BRITEVEX.LeftSideBar;


namespace BRITEVEX.HiddenObject.UI
{
	/// <summary>
	/// Binds this view to a scene object path loaded with the UI object constructor; the node ids
	/// looked up in InitializeComponents come from that scene.
	/// </summary>
	[SceneResource(
		"HO/MachinesPanel/sceneHOMachinePanel@.object",
		ScreenConstructor.UIObjectConstructor,
		ContentSystem.Scenes.SceneVersion.V2)]
	public class HiddenObjectMachineSidePanelView : UIControlV3, ILeftSidePanel
	{
		#region Fields

		/// <summary>
		/// Every event starts with an empty handler, so the Invoke calls below work even when
		/// nobody has subscribed.
		/// </summary>
		public event Action StartClicked = () => { };
		public event Action InfoClicked = () => { };
		public event Action ItemsPacks = () => { };
		public event Action<float> WidthChanged = (a) => { };
		public event Action<LeftPanelType> TabClicked = (a) => { };
		public event Action Activated = () => { };
		public event Action Deactivated = () => { };
		/// <summary>
		/// The default handler returns a completed task, so awaiting this event with no subscribers
		/// finishes at once.
		/// </summary>
		public event Func<ShowMeModel, Task> ShowMeRequested = (a) => Task.CompletedTask;

		/// <summary>
		/// The {0} slot is filled with plural category names; the text nodes with ids
		/// timer_plural_zero, one, two, few, many and other under "texts" follow this pattern.
		/// </summary>
		private const string TimerPluralTemplate = "timer_plural_{0}";
		
		/// <summary>
		/// Runs UpdateTimer on each Elapsed tick; it is created stopped and only started by
		/// SetTimer.
		/// </summary>
		private GameTimer _timer;
		/// <summary>
		/// Absolute UTC moment the countdown reaches zero, so the displayed time does not drift
		/// with tick spacing.
		/// </summary>
		private DateTime _endTime;
		/// <summary>
		/// True between a ShowBetIndicator call and the next hide; HideBetIndicator uses it to post
		/// "hide" at most once per show.
		/// </summary>
		private bool _betIndicatorShowed;
        /// <summary>
        /// UTC time of the latest ShowBetIndicator call, refreshed on every call; the 3000 ms
        /// auto-hide window counts from here.
        /// </summary>
        private DateTime _betIndicatorShowedTime;
        /// <summary>
        /// Maps a round's item count to the items-pack layout event; only 6, 8 and 10 have entries.
        /// </summary>
        private readonly Dictionary<int, Action> ItemsPacksActions;
        /// <summary>
        /// Milliseconds, used both to throttle re-showing the bet indicator and to auto-hide it.
        /// </summary>
        private const float BetIndicatorDelay = 3000;
        /// <summary>
        /// Latches whether the bet progress bar has reached max, so the full-panel particles start
        /// or stop only on a change, not on every update.
        /// </summary>
        private bool _betIndicatorFull;
		/// <summary>
		/// Index i holds the placeholder inside node "item{i}", giving SetItem slots 0 to 9.
		/// </summary>
		private readonly ContainerNode[] _itemPlaceholders;
		private readonly IPluralTextResolver _timerTextResolver;

		/// <summary>
		/// Starts true, so SetAvailability(true) does nothing until a false call has locked the
		/// panel.
		/// </summary>
		private bool _available = true;
		/// <summary>
		/// ShowPanel shows the tutorial tooltip only while this is false and then sets it, so the
		/// tooltip appears at most once per reset of the flag.
		/// </summary>
		private bool _tutorialHintWasShowed = true;

		#endregion

		#region ILeftSidePanel

		/// <summary>
		/// The panel hands itself to the left side bar as the node to display.
		/// </summary>
		public AbstractNode Content { get { return this; } }
        /// <summary>
        /// Set once in the constructor from the width of the "panelSize" node and not updated
        /// afterwards.
        /// </summary>
        public float Offset {get;}
        public LeftPanelType PanelType { get { return LeftPanelType.HOMachinePanel; } }
        public PanelShowingMode ShowingMode { get; private set; }
        /// <summary>
        /// Always false; this panel reports no minimized state.
        /// </summary>
        public bool IsMinimized { get { return false; } }
		#endregion

		#region Ctor

		/// <summary>
		/// The handlers below use the component fields, which only InitializeComponents assigns, so
		/// those fields must already be bound when this body runs.
		/// </summary>
		public HiddenObjectMachineSidePanelView(
			ContainerNode rootNode,
			IHierarchicContentManager contentManager,
			IPluralTextResolver textResolver)
			: base(rootNode, contentManager)
		{
			// Play only forwards to subscribers; the panel changes no visual state on its own
			// here.
			_playBtn.Clicked += () =>
			{
				StartClicked.Invoke();
			};

			// Opens the items panel, tells subscribers, then hides the button states; the hide
			// button below undoes the two visual steps in the reverse roles.
			_showItemsBtn.Clicked += () =>
			{
				ItemsPanel_Show();
				ItemsPacks.Invoke();
				ItemsButtonStates_Hide();
			};

			_hideItemsBtn.Clicked += () =>
			{
				ItemsPanel_Hide();
				ItemsButtonStates_Show();
			};

			// Both the info button and the logo info button raise the same InfoClicked event.
			_infoBtn.Clicked += () => { InfoClicked.Invoke(); };
			_logoInfoBtn.Clicked += () => { InfoClicked.Invoke(); };

			_tournamaniaBtn.Clicked += () =>
			{
				TabClicked(LeftPanelType.HOTournamaniaPanel);
			};
			// This button reacts through TouchEvent filtered to taps instead of Clicked; only a
			// TapEvent raises TabClicked.
			_hOBtn.TouchEvent += (widget, args) =>
			{
				args.FilterEvent<TapEvent>(() =>
				{
					TabClicked(LeftPanelType.HOMachine);
				});
			};

			_tutorialTouchBtn.Clicked += TutorialTooltip_Hide;
			_closeBetIndicatorBtn.Clicked += HideBetIndicator;

			// Read once, so later changes to the panelSize node do not update Offset.
			Offset = _panelSize.BoundingRect.Width;

            // Stopped right after creation so no tick reaches UpdateTimer before SetTimer has set
            // _endTime.
            _timer = new GameTimer(1000);
            _timer.Stop();
            _timer.Elapsed += UpdateTimer;

            ItemsPacksActions = new Dictionary<int, Action>
            {
                [6] = ItemsPacks_6items,
                [8] = ItemsPacks_8items,
                [10] = ItemsPacks_10items
            };

			_itemPlaceholders = new[]
			{
				_item0itemPlaceholder, _item1itemPlaceholder, _item2itemPlaceholder,
				_item3itemPlaceholder, _item4itemPlaceholder, _item5itemPlaceholder,
				_item6itemPlaceholder, _item7itemPlaceholder, _item8itemPlaceholder,
				_item9itemPlaceholder
			};

			// The back-to-widget button starts hidden and in its "off" state; SetWidgetMode later
			// unhides it and posts "on".
			_btnBackToWidget.Hidden = true;
			BtnBackToWidget_Off();
			// The resolver is built from the art under _panelsContainer with the plural template,
			// and FormatTime passes it in for every timer text.
			_timerTextResolver = textResolver.InitFromArt(_panelsContainer, TimerPluralTemplate);
			// Copies the description text authored in the scene node "panelDescription" into the
			// multiline text node that is displayed.
			_panelDescriptionTxt.TextRenderer.Text = PanelDescriptionText;
        }

		#endregion

		#region IMachinePanelView

		/// <summary>
		/// Indexes outside 0 to 9 are ignored silently. The placeholder's children are removed
		/// before the new view is added, so calling again for the same index replaces the item
		/// rather than stacking them.
		/// </summary>
		public void SetItem(int idx, HiddenObjectMachineItemView itemView)
		{
			if (idx < 0 || idx >= _itemPlaceholders.Length) return;
			var container = _itemPlaceholders[idx];
			container.RemoveAllChildren(ComponentRemoveMode.IfParentEnded);
			container.AddChild(itemView);
		}

		/// <summary>
		/// Without animation the bar jumps straight to current, with min 0. With animation it
		/// tweens from the displayed value to current over 1000 ms, after max is applied to the
		/// bar. Example: current 3, max 10 shows "3/10" in both text fields.
		/// </summary>
		public async Task SetProgress(int current, int max, bool isWithAnimation = false)
		{
			// Both text fields get the final value at once, before any animation, so with
			// animation the text leads the bar while it tweens.
			_itemsValue.TextRenderer.Text = string.Format("{0}/{1}", current, max);
			_itemsValueAddPanel.TextRenderer.Text = string.Format("{0}/{1}", current, max);

			if (!isWithAnimation)
			{
				_progressBar.Numeric.SetValues(0, current, max);
			}
			else
			{
				_progressBar.Numeric.Max = max;
				var animationAction = _progressBar.GetAnimateProgressBarValueAction(
					_progressBar.Numeric.Value, (float)current, 1000);
				await _progressBar.StartActionAsync(animationAction);
			}
		}

        /// <summary>
        /// async void, so callers cannot await it; the full/not-full check runs only after the 500
        /// ms tween has finished. Example with max 10: calling with 10 sets the latch, resets each
        /// particle renderer under the bar and posts "showParticles"; a second call with 10 changes
        /// nothing; a later call with 4 clears the latch and posts "dis".
        /// </summary>
        public async void SetBetIndicatorProgress(int current, int max)
        {
	        _progressBarBetIndication.Numeric.Max = max;

	        var currentVal = _progressBarBetIndication.Numeric.Value;

	        var animationAction = _progressBarBetIndication.GetAnimateProgressBarValueAction(
		        currentVal, current, 500);

	        await _progressBarBetIndication.StartActionAsync(animationAction);

	        if (current >= max && !_betIndicatorFull)
	        {
		        _betIndicatorFull = true;
		        // Resets every particle renderer under the bet bar so the burst starts fresh each
		        // time the bar becomes full.
		        var particleAddons = _progressBarBetIndication.FindByType<ParticleRendererNode>();
		        foreach (var particleAddon in particleAddons)
		        {
			        particleAddon.Reset();
		        }
		        FullPanelParticles_ShowParticles();
	        }
	        else if (current < max && _betIndicatorFull)
	        {
		        _betIndicatorFull = false;
		        FullPanelParticles_Dis();
	        }
        }

        public void TooglePlayButton(bool enable)
		{
			_playBtn.Disabled = !enable;
		}


		/// <summary>
		/// Posts "show" only when the indicator is not shown or 3000 ms have passed since the last
		/// call, but refreshes the timestamp every time. Example: shown at 0 s, called again at 1 s
		/// with no re-show, so the auto-hide check in UpdateBetIndicator fires at 4 s or later.
		/// </summary>
		public void ShowBetIndicator()
		{
			if (_betIndicatorShowed == false || DateTime.UtcNow - _betIndicatorShowedTime >= TimeSpan.FromMilliseconds(BetIndicatorDelay))
			{
				BetIndicator_Show();
			}
			_betIndicatorShowedTime = DateTime.UtcNow;
			_betIndicatorShowed = true;
		}

		/// <summary>
		/// Also wired to the close button; because of the flag, repeated calls post "hide" only
		/// once.
		/// </summary>
		public void HideBetIndicator()
		{
			if (_betIndicatorShowed)
			{
				BetIndicator_Hide();
				_betIndicatorShowed = false;
			}
        }

        /// <summary>
        /// Called only from UpdateTimer, so the bet indicator hides by itself only while the
        /// countdown timer is running.
        /// </summary>
        private void UpdateBetIndicator()
        {
	        if (DateTime.UtcNow - _betIndicatorShowedTime >= TimeSpan.FromMilliseconds(BetIndicatorDelay))
	        {
		        HideBetIndicator();
	        }
        }

		/// <summary>
		/// Acts only on false; passing true does not undo the "showMoreLines" state or reopen the
		/// items panel.
		/// </summary>
		public void SetMachineAvailability(bool playableMachine)
		{
			if (!playableMachine)
			{
				Locked_ShowMoreLines();
				ItemsPanel_Hide();
			}
		}

		/// <summary>
		/// Repeated calls with the same value are ignored, so lock and unlock events are posted
		/// only on a change. Locking also closes the items panel; unlocking does not reopen it.
		/// </summary>
		public void SetAvailability(bool available)
		{
			if (_available == available)
				return;
			
			_available = available;
			if (available)
			{
				Locked_Unlock();
				
				MagnifyGlass_Default();
			}
			else
			{
				Locked_Show();
				
				MagnifyGlass_PanelLocked();
				ItemsPanel_Hide();
			}
		}

		public void Close()
		{
			Panel_Close();
			Deactivated();
		}

		/// <summary>
		/// A zero or negative time returns before touching the timer, so a countdown already
		/// running keeps going.
		/// </summary>
		public void SetTimer(TimeSpan timeLeft)
		{
			if (timeLeft <= TimeSpan.Zero)
			{
				// this slot has no timer
				return;
			}

			_endTime = DateTime.UtcNow + timeLeft;

			_timer.Start();
			// Called right away so the text shows the remaining time without waiting for the first
			// tick.
			UpdateTimer();
		}

		/// <summary>
		/// Counts without an entry, such as 7, post no event. Example: 8 posts "8items" to the
		/// items-pack node.
		/// </summary>
		public void InvokeItemsPacksAction(int roundItemsCount)
		{
			if(ItemsPacksActions != null && ItemsPacksActions.ContainsKey(roundItemsCount))
				ItemsPacksActions[roundItemsCount]();
		}
		/// <summary>
		/// Recomputes from _endTime on each tick. Once the end is reached the value is clamped to
		/// zero and the timer stops. Example: with the end 1 s in the past, -1 s becomes zero, the
		/// text shows the zero time and no more ticks follow.
		/// </summary>
		private void UpdateTimer()
		{	
			var timeLeft = _endTime - DateTime.UtcNow;
			if (timeLeft.Ticks <= 0)
			{
				timeLeft = TimeSpan.Zero;
				_timer.Stop();
			}
			_timerTxt.TextRenderer.Text = FormatTime(timeLeft);
            // Runs on every tick, even after the countdown is clamped to zero, so the bet
            // indicator's auto-hide piggybacks on the timer.
            UpdateBetIndicator();
        }

		/// <summary>
		/// Unsubscribes before stopping, so no tick reaches UpdateTimer once the view is torn down;
		/// Deactivated is raised here as well as in Close.
		/// </summary>
		protected override void OnDeinitialize()
		{
			base.OnDeinitialize();

			_timer.Elapsed -= UpdateTimer;
			_timer.Stop();
            Deactivated();
        }
		#endregion
        #region Private

        /// <summary>
        /// Works on raw ticks, so the plural form is chosen from the remaining time through the
        /// resolver built from the timer_plural_* nodes.
        /// </summary>
        private string FormatTime(TimeSpan timeLeft)
        {
            return TimeFormatter.FormatTimeToEnd(timeLeft.Ticks, _timerTextResolver);
        }

        /// <summary>
        /// Opens the panel and shows the tutorial tooltip only on the first open after the flag is
        /// cleared.
        /// </summary>
        public void ShowPanel()
        {
			Panel_Open();
			if (!_tutorialHintWasShowed)
			{
				TutorialTooltip_Show();
				_tutorialHintWasShowed = true;
			}
        }

        /// <summary>
        /// Unlike Close, this posts "close" without raising Deactivated.
        /// </summary>
        public void HidePanel()
        {
            Panel_Close();
        }

        /// <summary>
        /// Ignored entirely while in widget mode. The tournamania type turns its button state on,
        /// the machine type switches to widget mode, and other types do nothing.
        /// </summary>
        public void ShowButton(LeftPanelType panelType)
        {
            if (((ILeftSidePanel) this).ShowingMode == PanelShowingMode.WidgetMode)
                return;
            switch (panelType)
            {
                case LeftPanelType.HOTournamaniaPanel:
                    TournamaniaBtnState_On();
                    break;
                case LeftPanelType.HOMachine:
                    SetWidgetMode();
                    break;
            }
        }

		/// <summary>
		/// Unhides the back-to-widget button (hidden in the constructor) before posting "on", and
		/// turns the tournamania button off, so only one of the two shows in widget mode.
		/// </summary>
		private void SetWidgetMode()
		{
			_btnBackToWidget.Hidden = false;
			ShowingMode = PanelShowingMode.WidgetMode;
			BtnBackToWidget_On();
			TournamaniaBtnState_Off();
		}

        /// <summary>
        /// Not gated by ShowingMode; hiding the machine button is the only path shown that sets
        /// ButtonsMode.
        /// </summary>
        public void HideButton(LeftPanelType panelType)
        {
            switch (panelType)
            {
                case LeftPanelType.HOTournamaniaPanel:
                    TournamaniaBtnState_Off();
                    break;
                case LeftPanelType.HOMachine:
                    BtnBackToWidget_Off();
                    ShowingMode = PanelShowingMode.ButtonsMode;
                    break;
            }
        }
		#endregion

		#region Components

		/// <summary>
		/// Public component fields bound by id in InitializeComponents; each is only valid once
		/// that method has run.
		/// </summary>
		public ControlNode _panel;
		public ControlNode _panelSize;
		public ContainerNode _panelsContainer;
		public ControlNode _btnBackToWidget;
		public ControlNode _tournamaniaBtnState;
		public ControlNode _itemsPanel;
		public BitmapTextNode _timerTxt;
		public ContainerNode _texts;
		public ContainerNode _panelDescriptionContainer;
		public ControlNode _betIndicator;
		public ControlNode _magnifyGlass;
		public ControlNode _itemsButtonStates;
		public ButtonNode _infoBtn;
		public ButtonNode _logoInfoBtn;
		public ControlNode _tutorialTooltip;
		public ControlNode _progressSound;
		public ControlNode _locked;
		public ButtonNode _hOBtn;
		public ButtonNode _tournamaniaBtn;
		public ControlNode _itemsPacks;
		public BitmapTextNode _timer_plural_zero;
		public BitmapTextNode _timer_plural_one;
		public BitmapTextNode _timer_plural_two;
		public BitmapTextNode _timer_plural_few;
		public BitmapTextNode _timer_plural_many;
		public BitmapTextNode _timer_plural_other;
		public ContainerNode _panelDescriptionContainertexts;
		public MultilineBitmapTextNode _panelDescriptionTxt;
		public ProgressBarNode _progressBarBetIndication;
		public ButtonNode _closeBetIndicatorBtn;
		public ProgressBarNode _progressBar;
		public BitmapTextNode _itemsValue;
		public ButtonNode _showItemsBtn;
		public ButtonNode _hideItemsBtn;
		public ButtonNode _playBtn;
		public ButtonNode _tutorialTouchBtn;
		public ContainerNode _item2;
		public ContainerNode _item1;
		public ContainerNode _item0;
		public ContainerNode _item5;
		public ContainerNode _item4;
		public ContainerNode _item3;
		public ContainerNode _item6;
		public ContainerNode _item7;
		public ContainerNode _item8;
		public ContainerNode _item9;
		public BitmapTextNode _itemsValueAddPanel;
		public MultilineBitmapTextNode _panelDescription;
		public ControlNode _fullPanelParticles;
		public ContainerNode _item2itemPlaceholder;
		public ContainerNode _item1itemPlaceholder;
		public ContainerNode _item0itemPlaceholder;
		public ContainerNode _item5itemPlaceholder;
		public ContainerNode _item4itemPlaceholder;
		public ContainerNode _item3itemPlaceholder;
		public ContainerNode _item6itemPlaceholder;
		public ContainerNode _item7itemPlaceholder;
		public ContainerNode _item8itemPlaceholder;
		public ContainerNode _item9itemPlaceholder;

		/// <summary>
		/// Order matters: every lookup after the first two runs on a parent node found earlier, so
		/// moving a line above its parent's lookup would search from an unassigned field. The id
		/// "texts" is looked up twice on different parents, giving _texts and
		/// _panelDescriptionContainertexts. Base InitializeComponents runs last, after all fields
		/// are set.
		/// </summary>
		protected override void InitializeComponents()
		{
			_panel = _sceneObject.FindById<ControlNode>("Panel");
			_panelSize = _sceneObject.FindById<ControlNode>("panelSize");
			_panelsContainer = _panel.FindById<ContainerNode>("PanelsContainer");
			_btnBackToWidget = _panelsContainer.FindById<ControlNode>("BtnBackToWidget");
			_tournamaniaBtnState = _panelsContainer.FindById<ControlNode>("TournamaniaBtnState");
			_itemsPanel = _panelsContainer.FindById<ControlNode>("ItemsPanel");
			_timerTxt = _panelsContainer.FindById<BitmapTextNode>("TimerTxt");
			_texts = _panelsContainer.FindById<ContainerNode>("texts");
			_panelDescriptionContainer = _panelsContainer.FindById<ContainerNode>("panelDescriptionContainer");
			_betIndicator = _panelsContainer.FindById<ControlNode>("BetIndicator");
			_magnifyGlass = _panelsContainer.FindById<ControlNode>("MagnifyGlass");
			_itemsButtonStates = _panelsContainer.FindById<ControlNode>("ItemsButtonStates");
			_infoBtn = _panelsContainer.FindById<ButtonNode>("InfoBtn");
			_logoInfoBtn = _panelsContainer.FindById<ButtonNode>("LogoInfoBtn");
			_tutorialTooltip = _panelsContainer.FindById<ControlNode>("TutorialTooltip");
			_progressSound = _panelsContainer.FindById<ControlNode>("ProgressSound");
			_locked = _panelsContainer.FindById<ControlNode>("Locked");
			_hOBtn = _btnBackToWidget.FindById<ButtonNode>("HOBtn");
			_tournamaniaBtn = _tournamaniaBtnState.FindById<ButtonNode>("TournamaniaBtn");
			_itemsPacks = _itemsPanel.FindById<ControlNode>("ItemsPacks");
			_timer_plural_zero = _texts.FindById<BitmapTextNode>("timer_plural_zero");
			_timer_plural_one = _texts.FindById<BitmapTextNode>("timer_plural_one");
			_timer_plural_two = _texts.FindById<BitmapTextNode>("timer_plural_two");
			_timer_plural_few = _texts.FindById<BitmapTextNode>("timer_plural_few");
			_timer_plural_many = _texts.FindById<BitmapTextNode>("timer_plural_many");
			_timer_plural_other = _texts.FindById<BitmapTextNode>("timer_plural_other");
			_panelDescriptionContainertexts = _panelDescriptionContainer.FindById<ContainerNode>("texts");
			_panelDescriptionTxt = _panelDescriptionContainer.FindById<MultilineBitmapTextNode>("panelDescriptionTxt");
			_progressBarBetIndication = _betIndicator.FindById<ProgressBarNode>("ProgressBarBetIndication");
			_closeBetIndicatorBtn = _betIndicator.FindById<ButtonNode>("CloseBetIndicatorBtn");
			_progressBar = _magnifyGlass.FindById<ProgressBarNode>("ProgressBar");
			_itemsValue = _magnifyGlass.FindById<BitmapTextNode>("ItemsValue");
			_showItemsBtn = _itemsButtonStates.FindById<ButtonNode>("ShowItemsBtn");
			_hideItemsBtn = _itemsButtonStates.FindById<ButtonNode>("HideItemsBtn");
			_playBtn = _itemsButtonStates.FindById<ButtonNode>("PlayBtn");
			_tutorialTouchBtn = _tutorialTooltip.FindById<ButtonNode>("TutorialTouchBtn");
			_item2 = _itemsPacks.FindById<ContainerNode>("item2");
			_item1 = _itemsPacks.FindById<ContainerNode>("item1");
			_item0 = _itemsPacks.FindById<ContainerNode>("item0");
			_item5 = _itemsPacks.FindById<ContainerNode>("item5");
			_item4 = _itemsPacks.FindById<ContainerNode>("item4");
			_item3 = _itemsPacks.FindById<ContainerNode>("item3");
			_item6 = _itemsPacks.FindById<ContainerNode>("item6");
			_item7 = _itemsPacks.FindById<ContainerNode>("item7");
			_item8 = _itemsPacks.FindById<ContainerNode>("item8");
			_item9 = _itemsPacks.FindById<ContainerNode>("item9");
			_itemsValueAddPanel = _itemsPacks.FindById<BitmapTextNode>("ItemsValueAddPanel");
			_panelDescription = _panelDescriptionContainertexts.FindById<MultilineBitmapTextNode>("panelDescription");
			_fullPanelParticles = _progressBarBetIndication.FindById<ControlNode>("FullPanelParticles");
			_item2itemPlaceholder = _item2.FindById<ContainerNode>("itemPlaceholder");
			_item1itemPlaceholder = _item1.FindById<ContainerNode>("itemPlaceholder");
			_item0itemPlaceholder = _item0.FindById<ContainerNode>("itemPlaceholder");
			_item5itemPlaceholder = _item5.FindById<ContainerNode>("itemPlaceholder");
			_item4itemPlaceholder = _item4.FindById<ContainerNode>("itemPlaceholder");
			_item3itemPlaceholder = _item3.FindById<ContainerNode>("itemPlaceholder");
			_item6itemPlaceholder = _item6.FindById<ContainerNode>("itemPlaceholder");
			_item7itemPlaceholder = _item7.FindById<ContainerNode>("itemPlaceholder");
			_item8itemPlaceholder = _item8.FindById<ContainerNode>("itemPlaceholder");
			_item9itemPlaceholder = _item9.FindById<ContainerNode>("itemPlaceholder");
			base.InitializeComponents();
		}

		/// <summary>
		/// Each helper below posts one named event to the state machine of a single node; the
		/// string is the event name, and the helper name joins node and event.
		/// </summary>
		public void Panel_Open() { _panel.PostStateMachineEvent("open"); }
		public void Panel_Close() { _panel.PostStateMachineEvent("close"); }

		public void BtnBackToWidget_Off() { _btnBackToWidget.PostStateMachineEvent("off"); }
		public void BtnBackToWidget_On() { _btnBackToWidget.PostStateMachineEvent("on"); }

		public void HOBtn_NoSoundHover() { _hOBtn.PostStateMachineEvent("noSoundHover"); }
		public void HOBtn_YesSoundHover() { _hOBtn.PostStateMachineEvent("yesSoundHover"); }
		public void HOBtn_Up() { _hOBtn.PostStateMachineEvent("up"); }

		public void TournamaniaBtnState_Off() { _tournamaniaBtnState.PostStateMachineEvent("off"); }
		public void TournamaniaBtnState_On() { _tournamaniaBtnState.PostStateMachineEvent("on"); }

		public void TournamaniaBtn_NoSoundHover() { _tournamaniaBtn.PostStateMachineEvent("noSoundHover"); }
		public void TournamaniaBtn_YesSoundHover() { _tournamaniaBtn.PostStateMachineEvent("yesSoundHover"); }
		public void TournamaniaBtn_Up() { _tournamaniaBtn.PostStateMachineEvent("up"); }

		public void ItemsPanel_Hide() { _itemsPanel.PostStateMachineEvent("hide"); }
		public void ItemsPanel_Show() { _itemsPanel.PostStateMachineEvent("show"); }

		/// <summary>
		/// These three are the targets of ItemsPacksActions, chosen by round item count.
		/// </summary>
		public void ItemsPacks_6items() { _itemsPacks.PostStateMachineEvent("6items"); }
		public void ItemsPacks_8items() { _itemsPacks.PostStateMachineEvent("8items"); }
		public void ItemsPacks_10items() { _itemsPacks.PostStateMachineEvent("10items"); }

		/// <summary>
		/// The bet indicator is shown and hidden only through ShowBetIndicator and
		/// HideBetIndicator, which keep _betIndicatorShowed in step with these events.
		/// </summary>
		public void BetIndicator_Dis() { _betIndicator.PostStateMachineEvent("dis"); }
		public void BetIndicator_Show() { _betIndicator.PostStateMachineEvent("show"); }
		public void BetIndicator_Static() { _betIndicator.PostStateMachineEvent("static"); }
		public void BetIndicator_Hide() { _betIndicator.PostStateMachineEvent("hide"); }

		/// <summary>
		/// Posted from SetBetIndicatorProgress on the full and not-full transitions tracked by
		/// _betIndicatorFull.
		/// </summary>
		public void FullPanelParticles_Dis() { _fullPanelParticles.PostStateMachineEvent("dis"); }
		public void FullPanelParticles_ShowParticles() { _fullPanelParticles.PostStateMachineEvent("showParticles"); }

		public void CloseBetIndicatorBtn_NoSoundHover() { _closeBetIndicatorBtn.PostStateMachineEvent("noSoundHover"); }
		public void CloseBetIndicatorBtn_YesSoundHover() { _closeBetIndicatorBtn.PostStateMachineEvent("yesSoundHover"); }
		public void CloseBetIndicatorBtn_Up() { _closeBetIndicatorBtn.PostStateMachineEvent("up"); }

		/// <summary>
		/// "default" and "panelLocked" are posted by SetAvailability on unlock and lock.
		/// </summary>
		public void MagnifyGlass_Default() { _magnifyGlass.PostStateMachineEvent("default"); }
		public void MagnifyGlass_PanelLocked() { _magnifyGlass.PostStateMachineEvent("panelLocked"); }
		public void MagnifyGlass_ItemFound() { _magnifyGlass.PostStateMachineEvent("ItemFound"); }
		public void MagnifyGlass_AllItemsFound() { _magnifyGlass.PostStateMachineEvent("AllItemsFound"); }
		public void MagnifyGlass_BetPanelOpen() { _magnifyGlass.PostStateMachineEvent("BetPanelOpen"); }

		/// <summary>
		/// "show" and "hide" are posted by the hide-items and show-items click handlers.
		/// </summary>
		public void ItemsButtonStates_Show() { _itemsButtonStates.PostStateMachineEvent("show"); }
		public void ItemsButtonStates_Hide() { _itemsButtonStates.PostStateMachineEvent("hide"); }
		public void ItemsButtonStates_Play() { _itemsButtonStates.PostStateMachineEvent("play"); }

		public void ShowItemsBtn_NoSoundHover() { _showItemsBtn.PostStateMachineEvent("noSoundHover"); }
		public void ShowItemsBtn_YesSoundHover() { _showItemsBtn.PostStateMachineEvent("yesSoundHover"); }
		public void ShowItemsBtn_Up() { _showItemsBtn.PostStateMachineEvent("up"); }

		public void HideItemsBtn_NoSoundHover() { _hideItemsBtn.PostStateMachineEvent("noSoundHover"); }
		public void HideItemsBtn_YesSoundHover() { _hideItemsBtn.PostStateMachineEvent("yesSoundHover"); }
		public void HideItemsBtn_Up() { _hideItemsBtn.PostStateMachineEvent("up"); }

		public void PlayBtn_NoSoundHover() { _playBtn.PostStateMachineEvent("noSoundHover"); }
		public void PlayBtn_YesSoundHover() { _playBtn.PostStateMachineEvent("yesSoundHover"); }
		public void PlayBtn_Up() { _playBtn.PostStateMachineEvent("up"); }

		public void InfoBtn_NoSoundHover() { _infoBtn.PostStateMachineEvent("noSoundHover"); }
		public void InfoBtn_YesSoundHover() { _infoBtn.PostStateMachineEvent("yesSoundHover"); }
		public void InfoBtn_Up() { _infoBtn.PostStateMachineEvent("up"); }

		public void LogoInfoBtn_NoSoundHover() { _logoInfoBtn.PostStateMachineEvent("noSoundHover"); }
		public void LogoInfoBtn_YesSoundHover() { _logoInfoBtn.PostStateMachineEvent("yesSoundHover"); }
		public void LogoInfoBtn_Up() { _logoInfoBtn.PostStateMachineEvent("up"); }

		/// <summary>
		/// Hide is wired directly to the tutorial touch button; Show is posted only from ShowPanel.
		/// </summary>
		public void TutorialTooltip_Hide() { _tutorialTooltip.PostStateMachineEvent("hide"); }
		public void TutorialTooltip_Show() { _tutorialTooltip.PostStateMachineEvent("show"); }

		public void TutorialTouchBtn_Up() { _tutorialTouchBtn.PostStateMachineEvent("up"); }

		public void ProgressSound_Default() { _progressSound.PostStateMachineEvent("default"); }
		public void ProgressSound_FillProgressSound() { _progressSound.PostStateMachineEvent("FillProgressSound"); }

		/// <summary>
		/// Show and Unlock are posted by SetAvailability, and ShowMoreLines by
		/// SetMachineAvailability(false).
		/// </summary>
		public void Locked_Hide() { _locked.PostStateMachineEvent("hide"); }
		public void Locked_Show() { _locked.PostStateMachineEvent("show"); }
		public void Locked_Unlock() { _locked.PostStateMachineEvent("unlock"); }
		public void Locked_ShowMoreLines() { _locked.PostStateMachineEvent("showMoreLines"); }
		public void Locked_UnlockMoreLines() { _locked.PostStateMachineEvent("unlockMoreLines"); }

		/// <summary>
		/// Each property returns the visible text of its node; the plural ones expose the
		/// per-category timer texts.
		/// </summary>
		public string TimerPluralZeroText { get { return TextHelpers.GetVisualText(_timer_plural_zero); } }
		public string TimerPluralOneText { get { return TextHelpers.GetVisualText(_timer_plural_one); } }
		public string TimerPluralTwoText { get { return TextHelpers.GetVisualText(_timer_plural_two); } }
		public string TimerPluralFewText { get { return TextHelpers.GetVisualText(_timer_plural_few); } }
		public string TimerPluralManyText { get { return TextHelpers.GetVisualText(_timer_plural_many); } }
		public string TimerPluralOtherText { get { return TextHelpers.GetVisualText(_timer_plural_other); } }
		/// <summary>
		/// Read in the constructor to fill _panelDescriptionTxt.
		/// </summary>
		public string PanelDescriptionText { get { return TextHelpers.GetVisualText(_panelDescription); } }

		#endregion
	}
}
