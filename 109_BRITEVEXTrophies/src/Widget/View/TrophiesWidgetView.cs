/*
 * Drives the trophies widget scene: it shows the machine's trophy tier, a progress counter and a
 * lock when the player is not eligible, and raises OnWidgetClicked when its button is pressed.
 * Everything visible is changed by posting named events to state machines on scene nodes that
 * InitializeComponents looks up by id. Tooltips go through the base class's focus request, and
 * each kind of tooltip has a TrophiesWidgetTooltip whose task completes when a scene
 * "tooltipClosed" event or a force-hide calls Hide. A tier-upgrade tooltip takes priority:
 * eligibility, tutorial and special-trophy notices asked for while it is open are held back and
 * shown after it closes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.Games.API.View;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.Common.View;
using BRITEVEX.Trophies.Promotions.View;
using BRITEVEX.Trophies.Widget.Model;
using BRITEVEX.Viper.Extensions.Timer.View;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.Trophies.Widget.View
{
	/// <summary>
	/// Tracks whether one tooltip is open and gives its opener a task that finishes when the
	/// tooltip is hidden.
	/// </summary>
	public class TrophiesWidgetTooltip
	{
		public bool IsShown { get; private set; }

		private TaskCompletionSource<Unit> _tooltipTcs;

		/// <summary>
		/// Each call starts a new task, and Hide completes only the task from the most recent call.
		/// </summary>
		public Task Show()
		{
			_tooltipTcs = new TaskCompletionSource<Unit>();
			IsShown = true;
			return _tooltipTcs.Task;
		}

		/// <summary>
		/// Does nothing unless a Show is pending, so repeated or early calls never complete a task
		/// twice.
		/// </summary>
		public void Hide()
		{
			if (IsShown)
			{
				IsShown = false;
				if (_tooltipTcs != null)
				{
					_tooltipTcs.SetResult(Unit.Nothing);
					_tooltipTcs = null;
				}
			}
		}
	}

	/// <summary>
	/// The view owns its icon children and the static icon container, and frees both in Dispose.
	/// </summary>
	[SceneResource("Trophies/Widget/sceneTrophiesWidget@.object", ScreenConstructor.Widget, SceneVersion.V3)]
	public class TrophiesWidgetView : WidgetViewBase<TrophiesWidgetInfoModel>, ITrophiesWidgetView, ITrophiesPromoView, ITimerView, ITrophiesMachineIconView
	{
		/// <summary>
		/// Set from outside and read only when choosing which notification to show.
		/// </summary>
		private bool _hasTutorial;

		/// <summary>
		/// Changed only through SetPurpleState, which acts only when the value actually changes.
		/// </summary>
		private bool _hasPurple;

		/// <summary>
		/// Set when an eligibility-type notice is asked for while the upgrade tooltip is open, and
		/// cleared when that notice is replayed after the upgrade tooltip closes.
		/// </summary>
		private bool _noEligibleNotificationRequested;

		/// <summary>
		/// Draw order to restore when the upgrade tooltip closes.
		/// </summary>
		private int _drawOrder;

		private const int TopDrawOrder = 999;

		private IGameIconNode _gameIconNode;

		/// <summary>
		/// The three eligibility-type trackers all drive the same _tooltipNoEligibility node, so
		/// IsShown on these objects is the only record of which message is on screen.
		/// </summary>
		private readonly TrophiesWidgetTooltip _statusUpgradeTooltip;

		private readonly TrophiesWidgetTooltip _noEligibleTooltip;

		private readonly TrophiesWidgetTooltip _tutorialTooltip;

		private readonly TrophiesWidgetTooltip _purpleTooltip;

		private const string TimerPluralTemplate = "timerTxt_days_{0}";

		/// <summary>
		/// Scene nodes assigned in InitializeComponents; each one is found by id inside the node
		/// assigned just before it in the hierarchy.
		/// </summary>
		public ControlNode _widgetView;

		public ControlNode _newStatusAnimation;

		public ControlNode _tooltipNoEligibility;

		public ControlNode _tooltipStatusUpgrade;

		public ControlNode _purpleTrophyIndication;

		public ControlNode _widgetAnimTransition;

		public ControlNode _timer;

		public ControlNode _purpleIndicationVFX;

		public ControlNode _tooltipNoEligibilityStatus;

		public BitmapTextNode _noEligibilityTxt;

		public BitmapTextNode _noEligibilityTxt_status;

		public BitmapTextNode _noEligibilityTxt_tutorial;

		public BitmapTextNode _noEligibilityTxt_purple;

		public ControlNode _tooltipStatusForUpgradeStatus;

		public BitmapTextNode _statusUpgradeTxt;

		public BitmapTextNode _statusUpgradeTxt_gold;

		public BitmapTextNode _statusUpgradeTxt_silver;

		public BitmapTextNode _statusUpgradeTxt_bronze;

		public BitmapTextNode _statusUpgradeTxtTitle;

		public ButtonNode _widgetBtn;

		public BitmapTextNode _timerTxt;

		public ContainerNode _texts;

		public ControlNode _machineStatus;

		public ControlNode _iconHolderAnim;

		public ControlNode _lockAnim;

		public BitmapTextNode _timerTxt_days_one;

		public BitmapTextNode _timerTxt_days_other;

		public BitmapTextNode _timerTxt_days_many;

		public BitmapTextNode _timerTxt_days_few;

		public BitmapTextNode _timerTxt_days_two;

		public BitmapTextNode _timerTxt_days_zero;

		public BitmapTextNode _trophieCounter;

		public ControlNode _iconSource;

		public ContainerNode _machineIconPlaceholder;

		/// <summary>
		/// Reads and writes the draw order of the first entry in Views, which is treated as the
		/// widget's root node.
		/// </summary>
		private int DrawOrder
		{
			get
			{
				return ((AbstractNode)Views.First()).DrawOrder;
			}
			set
			{
				((AbstractNode)Views.First()).DrawOrder = value;
			}
		}

		public IPluralTextResolver PluralTextResolver { get; }

		/// <summary>
		/// Starts as true, so a first SetEligibility(true) changes nothing, while a first
		/// SetEligibility(false) shows the lock.
		/// </summary>
		private bool _isEligible = true;

		/// <summary>
		/// Starts with an empty handler so raising the event never finds it null.
		/// </summary>
		public event Action OnWidgetClicked = delegate
		{
		};

		/// <summary>
		/// The body uses node fields such as _widgetBtn and _tooltipNoEligibility, so
		/// InitializeComponents must already have assigned them when the body runs.
		/// </summary>
		public TrophiesWidgetView(ContainerNode node, IHierarchicContentManager contentManager, IPluralTextResolver textResolver)
			: base(node, contentManager)
		{
			// A button click goes to the base class's WidgetClicked, and handlers on that base
			// event then raise OnWidgetClicked.
			_widgetBtn.Clicked += delegate
			{
				base.WidgetClicked();
			};
			base.WidgetClicked += delegate
			{
				OnWidgetClicked();
			};
			// The scene reports that a tooltip closed through a "tooltipClosed" event, and that
			// event is what completes the matching tracker's task.
			_tooltipNoEligibility.EventFilters.Add(new EventFilterByEventName("tooltipClosed", OnHideWidgetEligibleNotification));
			_tooltipStatusUpgrade.EventFilters.Add(new EventFilterByEventName("tooltipClosed", OnHideWidgetStatusChangedNotification));
			_statusUpgradeTooltip = new TrophiesWidgetTooltip();
			_noEligibleTooltip = new TrophiesWidgetTooltip();
			_tutorialTooltip = new TrophiesWidgetTooltip();
			_purpleTooltip = new TrophiesWidgetTooltip();
			TooltipStatusForUpgradeStatus_Default();
			// The plural-form text nodes under _timer, named after this template, feed the
			// resolver.
			PluralTextResolver = textResolver.InitFromArt(_timer, "timerTxt_days_{0}");
		}

		/// <summary>
		/// Defaults to enabling, so ToggleWidgetButton() with no argument puts the button in its
		/// "up" state.
		/// </summary>
		public void ToggleWidgetButton(bool disabled = false)
		{
			if (disabled)
			{
				WidgetBtn_Dis();
			}
			else
			{
				WidgetBtn_Up();
			}
		}

		/// <summary>
		/// Sets the tier shown on the machine and on the eligibility tooltip; for None or any other
		/// value both go to "default".
		/// </summary>
		public void SetMachineStatus(TrophiesStatus trophiesStatus)
		{
			switch (trophiesStatus)
			{
			case TrophiesStatus.None:
				MachineStatus_Default();
				TooltipNoEligibilityStatus_Default();
				break;
			case TrophiesStatus.Bronze:
				MachineStatus_Bronze();
				TooltipNoEligibilityStatus_Bronze();
				// The upgrade message is copied from a per-tier text node in the scene; for None
				// and other values the previous message stays.
				_statusUpgradeTxt.TextRenderer.Text = _statusUpgradeTxt_bronze.TextRenderer.Text;
				break;
			case TrophiesStatus.Silver:
				MachineStatus_Silver();
				TooltipNoEligibilityStatus_Silver();
				_statusUpgradeTxt.TextRenderer.Text = _statusUpgradeTxt_silver.TextRenderer.Text;
				break;
			case TrophiesStatus.Gold:
				MachineStatus_Gold();
				TooltipNoEligibilityStatus_Gold();
				_statusUpgradeTxt.TextRenderer.Text = _statusUpgradeTxt_gold.TextRenderer.Text;
				break;
			default:
				MachineStatus_Default();
				TooltipNoEligibilityStatus_Default();
				break;
			}
		}

		/// <summary>
		/// Sets the tier on the upgrade tooltip, then opens the tooltip and plays the upgrade
		/// animation.
		/// </summary>
		public void UpdateMachineStatus(TrophiesStatus trophiesStatus)
		{
			switch (trophiesStatus)
			{
			case TrophiesStatus.None:
				TooltipStatusForUpgradeStatus_Default();
				break;
			case TrophiesStatus.Bronze:
				TooltipStatusForUpgradeStatus_Bronze();
				break;
			case TrophiesStatus.Silver:
				TooltipStatusForUpgradeStatus_Silver();
				break;
			case TrophiesStatus.Gold:
				TooltipStatusForUpgradeStatus_Gold();
				break;
			default:
				TooltipStatusForUpgradeStatus_Default();
				break;
			}
			// Any open eligibility, tutorial or special-trophy notice is closed first, because all
			// three share one tooltip node with the upgrade flow.
			ForceHideWidgetEligibleNotification();
			// The Show method is passed, not called, so _statusUpgradeTooltip.IsShown becomes true
			// only once the base class invokes it.
			base.WidgetAskForFocus(_statusUpgradeTooltip.Show, GameFeature.Trophies);
			// This is async void, so the call returns at its first await and this method does not
			// wait for the animation.
			ShowWidgetStatusChangedNotification(trophiesStatus);
		}

		public void SetTutorialNotification(bool hasTutorial)
		{
			_hasTutorial = hasTutorial;
		}

		public void SetMachineProgress(string machineProgress)
		{
			_trophieCounter.TextRenderer.Text = machineProgress;
		}

		/// <summary>
		/// Saves the current draw order and lifts the widget to TopDrawOrder so the upgrade
		/// animation draws above its neighbours. OnHideWidgetStatusChangedNotification restores the
		/// saved value. If a second upgrade arrives before the tooltip closes, the earlier saved
		/// value is kept.
		/// </summary>
		private async void ShowWidgetStatusChangedNotification(TrophiesStatus trophiesStatus)
		{
			if (DrawOrder != TopDrawOrder)
			{
				_drawOrder = DrawOrder;
			}
			DrawOrder = TopDrawOrder;
			// The new tier is applied only after the "start" transition has finished, so the old
			// tier is visible while that transition plays.
			await _widgetAnimTransition.PostStateMachineEventAsync("start");
			SetMachineStatus(trophiesStatus);
			WidgetAnimTransition_Finish();
			NewStatusAnimation_Show();
			TooltipStatusUpgrade_Show();
		}

		/// <summary>
		/// Runs on the upgrade tooltip's "tooltipClosed" scene event.
		/// </summary>
		private void OnHideWidgetStatusChangedNotification()
		{
			NewStatusAnimation_Hide();
			// Puts back the order saved in ShowWidgetStatusChangedNotification.
			DrawOrder = _drawOrder;
			_statusUpgradeTooltip.Hide();
			// The flag is cleared before the replay. ShowWidgetEligibleNotification sets it again
			// only if the upgrade tooltip is still shown, and Hide has just cleared that.
			if (_noEligibleNotificationRequested)
			{
				_noEligibleNotificationRequested = false;
				ShowWidgetEligibleNotification();
			}
		}

		/// <summary>
		/// dynamic selects the "assetService" icon source state, otherwise "local"; the new image
		/// then replaces every current child of the placeholder.
		/// </summary>
		private void SetMachineIcon(AbstractNode image, bool dynamic)
		{
			if (dynamic)
			{
				IconSource_AssetService();
			}
			else
			{
				IconSource_Local();
			}
			ClearMachineIcon();
			_machineIconPlaceholder.AddChild(image);
		}

		private void ClearMachineIcon()
		{
			// Copies the children with ToList before removing any, so the loop does not walk a
			// collection it is changing; each child is removed and disposed.
			foreach (AbstractNode child in _machineIconPlaceholder.Children.ToList())
			{
				_machineIconPlaceholder.RemoveChild(child, ComponentRemoveMode.RemoveAndDispose);
			}
		}

		/// <summary>
		/// When the base class reports it can take focus, the widget offers whichever
		/// eligibility-type notice currently applies.
		/// </summary>
		public override void WidgetReadyForFocusing()
		{
			ShowWidgetEligibleNotification();
		}

		/// <summary>
		/// Acts only when eligibility actually changes. Without a notification the lock is shown or
		/// hidden at once. With one, becoming ineligible shows the lock through
		/// ShowWidgetEligibleNotification.
		/// </summary>
		public void SetEligibility(bool eligible, bool withNotification)
		{
			if (_isEligible != eligible)
			{
				_isEligible = eligible;
				if (_isEligible)
				{
					LockAnim_HideLock();
					IconHolderAnim_HideLock();
				}
				else if (!_isEligible && !withNotification)
				{
					// With a notification, SetNoEligible runs inside
					// ShowWidgetEligibleNotification instead, and is put off while the upgrade
					// tooltip is open.
					SetNoEligible();
				}
				// Closes the notice that no longer fits the new state. For example, going from
				// ineligible to eligible while the "not eligible" notice is open hides it, and its
				// task completes.
				HideWidgetEligibleNotification();
				if (withNotification)
				{
					ShowWidgetEligibleNotification();
				}
			}
		}

		private void SetNoEligible()
		{
			LockAnim_ShowLock();
			IconHolderAnim_ShowLock();
		}

		/// <summary>
		/// Picks one notice by priority: if the upgrade tooltip is open, the request is saved for
		/// later; if not, ineligibility comes first, then tutorial, then special trophy, and
		/// nothing is shown when none applies.
		/// </summary>
		private void ShowWidgetEligibleNotification()
		{
			if (_statusUpgradeTooltip.IsShown)
			{
				_noEligibleNotificationRequested = true;
			}
			else if (!_isEligible)
			{
				SetNoEligible();
				// The shared text node gets its message copied from a hidden variant node in the
				// same tooltip.
				_noEligibilityTxt.TextRenderer.Text = _noEligibilityTxt_status.TextRenderer.Text;
				base.WidgetAskForFocus(ShowWidgetNoEligibleNotificationTask, GameFeature.Trophies);
			}
			else if (_hasTutorial)
			{
				_noEligibilityTxt.TextRenderer.Text = _noEligibilityTxt_tutorial.TextRenderer.Text;
				base.WidgetAskForFocus(ShowWidgetTutorialNotificationTask, GameFeature.Trophies);
			}
			else if (_hasPurple)
			{
				_noEligibilityTxt.TextRenderer.Text = _noEligibilityTxt_purple.TextRenderer.Text;
				base.WidgetAskForFocus(ShowWidgetPurpleNotificationTask, GameFeature.Trophies);
			}
		}

		/// <summary>
		/// Opens the shared tooltip node and returns the tracker task that the focus request waits
		/// on.
		/// </summary>
		private Task ShowWidgetNoEligibleNotificationTask()
		{
			TooltipNoEligibility_Show();
			return _noEligibleTooltip.Show();
		}

		private Task ShowWidgetTutorialNotificationTask()
		{
			TooltipNoEligibility_Show();
			return _tutorialTooltip.Show();
		}

		private Task ShowWidgetPurpleNotificationTask()
		{
			TooltipNoEligibility_Show();
			return _purpleTooltip.Show();
		}

		/// <summary>
		/// Hides only a notice that contradicts the current eligibility, so a notice that still
		/// applies stays open.
		/// </summary>
		private void HideWidgetEligibleNotification()
		{
			// The check relies on _isEligible already holding its new value, which SetEligibility
			// sets before calling this.
			if ((_isEligible && _noEligibleTooltip.IsShown) || (!_isEligible && (_tutorialTooltip.IsShown || _purpleTooltip.IsShown)))
			{
				TooltipNoEligibility_Hide();
				OnHideWidgetEligibleNotification();
			}
		}

		/// <summary>
		/// Hides any open eligibility-type notice, whatever the current eligibility.
		/// </summary>
		private void ForceHideWidgetEligibleNotification()
		{
			if (_noEligibleTooltip.IsShown || _tutorialTooltip.IsShown || _purpleTooltip.IsShown)
			{
				TooltipNoEligibility_Hide();
				OnHideWidgetEligibleNotification();
			}
		}

		/// <summary>
		/// Chooses which tracker to complete from which tooltip is actually open. The tutorial is
		/// checked before the special trophy, and either before the ineligibility tracker. A
		/// tracker that is not shown is ignored by Hide.
		/// </summary>
		private void OnHideWidgetEligibleNotification()
		{
			if (_tutorialTooltip.IsShown)
			{
				_tutorialTooltip.Hide();
			}
			else if (_purpleTooltip.IsShown)
			{
				_purpleTooltip.Hide();
			}
			else
			{
				_noEligibleTooltip.Hide();
			}
		}

		public void SetTimer(string timeLeft)
		{
			_timerTxt.TextRenderer.Text = timeLeft;
		}

		public void PromoExpired()
		{
		}

		/// <summary>
		/// The timer, the special-trophy indication and its visual effect are always shown or
		/// hidden together, and only when the state changes.
		/// </summary>
		public void SetPurpleState(bool active)
		{
			if (_hasPurple != active)
			{
				_hasPurple = active;
				if (_hasPurple)
				{
					Timer_Show();
					PurpleTrophyIndication_Show();
					PurpleIndicationVFX_ShowVFX();
				}
				else
				{
					Timer_Hide();
					PurpleTrophyIndication_Hide();
					PurpleIndicationVFX_HideVFX();
				}
			}
		}

		/// <summary>
		/// The icon children are freed before the static icon container; the container is freed
		/// only if SetStaticIcon was called.
		/// </summary>
		public override void Dispose()
		{
			ClearMachineIcon();
			// Guarded for the case where no static icon was ever set.
			_gameIconNode?.ViewContainer.DisposeIfNotNull();
			base.Dispose();
		}

		/// <summary>
		/// _gameIconNode is not changed here, so a static icon set earlier is still freed in
		/// Dispose.
		/// </summary>
		public void SetDynamicIcon(AbstractNode icon)
		{
			SetMachineIcon(icon, dynamic: true);
		}

		/// <summary>
		/// The reference is kept so that Dispose can free the icon's view container later.
		/// </summary>
		public void SetStaticIcon(IGameIconNode icon)
		{
			_gameIconNode = icon;
			SetMachineIcon(icon.View.GetIconNode(), dynamic: false);
		}

		/// <summary>
		/// Each method from here to InitializeComponents posts one named event to one scene node's
		/// state machine. The event names must match the states defined in the scene.
		/// </summary>
		public void NewStatusAnimation_Hide()
		{
			_newStatusAnimation.PostStateMachineEvent("hide");
		}

		public void NewStatusAnimation_Show()
		{
			_newStatusAnimation.PostStateMachineEvent("show");
		}

		public void TooltipNoEligibility_Dis()
		{
			_tooltipNoEligibility.PostStateMachineEvent("dis");
		}

		public void TooltipNoEligibility_Show()
		{
			_tooltipNoEligibility.PostStateMachineEvent("show");
		}

		public void TooltipNoEligibility_Static()
		{
			_tooltipNoEligibility.PostStateMachineEvent("static");
		}

		public void TooltipNoEligibility_Hide()
		{
			_tooltipNoEligibility.PostStateMachineEvent("hide");
		}

		public void TooltipNoEligibilityStatus_Default()
		{
			_tooltipNoEligibilityStatus.PostStateMachineEvent("default");
		}

		public void TooltipNoEligibilityStatus_Bronze()
		{
			_tooltipNoEligibilityStatus.PostStateMachineEvent("bronze");
		}

		public void TooltipNoEligibilityStatus_Silver()
		{
			_tooltipNoEligibilityStatus.PostStateMachineEvent("silver");
		}

		public void TooltipNoEligibilityStatus_Gold()
		{
			_tooltipNoEligibilityStatus.PostStateMachineEvent("gold");
		}

		public void TooltipStatusUpgrade_Dis()
		{
			_tooltipStatusUpgrade.PostStateMachineEvent("dis");
		}

		public void TooltipStatusUpgrade_Show()
		{
			_tooltipStatusUpgrade.PostStateMachineEvent("show");
		}

		public void TooltipStatusUpgrade_Static()
		{
			_tooltipStatusUpgrade.PostStateMachineEvent("static");
		}

		public void TooltipStatusUpgrade_Hide()
		{
			_tooltipStatusUpgrade.PostStateMachineEvent("hide");
		}

		public void TooltipStatusForUpgradeStatus_Default()
		{
			_tooltipStatusForUpgradeStatus.PostStateMachineEvent("default");
		}

		public void TooltipStatusForUpgradeStatus_Bronze()
		{
			_tooltipStatusForUpgradeStatus.PostStateMachineEvent("bronze");
		}

		public void TooltipStatusForUpgradeStatus_Silver()
		{
			_tooltipStatusForUpgradeStatus.PostStateMachineEvent("silver");
		}

		public void TooltipStatusForUpgradeStatus_Gold()
		{
			_tooltipStatusForUpgradeStatus.PostStateMachineEvent("gold");
		}

		public void PurpleTrophyIndication_Hide()
		{
			_purpleTrophyIndication.PostStateMachineEvent("hide");
		}

		public void PurpleTrophyIndication_Show()
		{
			_purpleTrophyIndication.PostStateMachineEvent("show");
		}

		public void WidgetAnimTransition_Static()
		{
			_widgetAnimTransition.PostStateMachineEvent("static");
		}

		public void WidgetAnimTransition_Start()
		{
			_widgetAnimTransition.PostStateMachineEvent("start");
		}

		public void WidgetAnimTransition_Finish()
		{
			_widgetAnimTransition.PostStateMachineEvent("finish");
		}

		public void WidgetBtn_Up()
		{
			_widgetBtn.PostStateMachineEvent("up");
		}

		public void WidgetBtn_Dis()
		{
			_widgetBtn.PostStateMachineEvent("dis");
		}

		public void MachineStatus_Default()
		{
			_machineStatus.PostStateMachineEvent("default");
		}

		public void MachineStatus_Bronze()
		{
			_machineStatus.PostStateMachineEvent("bronze");
		}

		public void MachineStatus_Silver()
		{
			_machineStatus.PostStateMachineEvent("silver");
		}

		public void MachineStatus_Gold()
		{
			_machineStatus.PostStateMachineEvent("gold");
		}

		public void IconHolderAnim_Static()
		{
			_iconHolderAnim.PostStateMachineEvent("static");
		}

		public void IconHolderAnim_ShowLock()
		{
			_iconHolderAnim.PostStateMachineEvent("showLock");
		}

		public void IconHolderAnim_HideLock()
		{
			_iconHolderAnim.PostStateMachineEvent("hideLock");
		}

		public void IconSource_AssetService()
		{
			_iconSource.PostStateMachineEvent("assetService");
		}

		public void IconSource_Local()
		{
			_iconSource.PostStateMachineEvent("local");
		}

		public void LockAnim_Default()
		{
			_lockAnim.PostStateMachineEvent("default");
		}

		public void LockAnim_ShowLock()
		{
			_lockAnim.PostStateMachineEvent("showLock");
		}

		public void LockAnim_HideLock()
		{
			_lockAnim.PostStateMachineEvent("hideLock");
		}

		public void Timer_Hide()
		{
			_timer.PostStateMachineEvent("hide");
		}

		public void Timer_Show()
		{
			_timer.PostStateMachineEvent("show");
		}

		public void PurpleIndicationVFX_HideVFX()
		{
			_purpleIndicationVFX.PostStateMachineEvent("hideVFX");
		}

		public void PurpleIndicationVFX_ShowVFX()
		{
			_purpleIndicationVFX.PostStateMachineEvent("showVFX");
		}

		/// <summary>
		/// Nodes are found by id under their parent node, so a node moved to another parent in the
		/// scene will not be found by this lookup.
		/// </summary>
		protected override void InitializeComponents()
		{
			_widgetView = _sceneObject.FindById<ControlNode>("WidgetView");
			_newStatusAnimation = _widgetView.FindById<ControlNode>("newStatusAnimation");
			_tooltipNoEligibility = _widgetView.FindById<ControlNode>("tooltipNoEligibility");
			_tooltipStatusUpgrade = _widgetView.FindById<ControlNode>("tooltipStatusUpgrade");
			_purpleTrophyIndication = _widgetView.FindById<ControlNode>("purpleTrophyIndication");
			_widgetAnimTransition = _widgetView.FindById<ControlNode>("widgetAnimTransition");
			_timer = _widgetView.FindById<ControlNode>("timer");
			_purpleIndicationVFX = _widgetView.FindById<ControlNode>("purpleIndicationVFX");
			_tooltipNoEligibilityStatus = _tooltipNoEligibility.FindById<ControlNode>("tooltipNoEligibilityStatus");
			_noEligibilityTxt = _tooltipNoEligibility.FindById<BitmapTextNode>("noEligibilityTxt");
			_noEligibilityTxt_status = _tooltipNoEligibility.FindById<BitmapTextNode>("noEligibilityTxt_status");
			_noEligibilityTxt_tutorial = _tooltipNoEligibility.FindById<BitmapTextNode>("noEligibilityTxt_tutorial");
			_noEligibilityTxt_purple = _tooltipNoEligibility.FindById<BitmapTextNode>("noEligibilityTxt_purple");
			_tooltipStatusForUpgradeStatus = _tooltipStatusUpgrade.FindById<ControlNode>("tooltipStatusForUpgradeStatus");
			_statusUpgradeTxt = _tooltipStatusUpgrade.FindById<BitmapTextNode>("statusUpgradeTxt");
			_statusUpgradeTxt_gold = _tooltipStatusUpgrade.FindById<BitmapTextNode>("statusUpgradeTxt_gold");
			_statusUpgradeTxt_silver = _tooltipStatusUpgrade.FindById<BitmapTextNode>("statusUpgradeTxt_silver");
			_statusUpgradeTxt_bronze = _tooltipStatusUpgrade.FindById<BitmapTextNode>("statusUpgradeTxt_bronze");
			_statusUpgradeTxtTitle = _tooltipStatusUpgrade.FindById<BitmapTextNode>("statusUpgradeTxtTitle");
			_widgetBtn = _widgetAnimTransition.FindById<ButtonNode>("WidgetBtn");
			_timerTxt = _timer.FindById<BitmapTextNode>("timerTxt");
			_texts = _timer.FindById<ContainerNode>("texts");
			_machineStatus = _widgetBtn.FindById<ControlNode>("machineStatus");
			_iconHolderAnim = _widgetBtn.FindById<ControlNode>("iconHolderAnim");
			_lockAnim = _widgetBtn.FindById<ControlNode>("lockAnim");
			_timerTxt_days_one = _texts.FindById<BitmapTextNode>("timerTxt_days_one");
			_timerTxt_days_other = _texts.FindById<BitmapTextNode>("timerTxt_days_other");
			_timerTxt_days_many = _texts.FindById<BitmapTextNode>("timerTxt_days_many");
			_timerTxt_days_few = _texts.FindById<BitmapTextNode>("timerTxt_days_few");
			_timerTxt_days_two = _texts.FindById<BitmapTextNode>("timerTxt_days_two");
			_timerTxt_days_zero = _texts.FindById<BitmapTextNode>("timerTxt_days_zero");
			_trophieCounter = _machineStatus.FindById<BitmapTextNode>("trophieCounter");
			_iconSource = _iconHolderAnim.FindById<ControlNode>("iconSource");
			_machineIconPlaceholder = _iconSource.FindById<ContainerNode>("machineIconPlaceholder");
			// The base method runs only after every field here has been assigned.
			base.InitializeComponents();
		}

		/// <summary>
		/// Each property returns the visible text of one plural-form day label under the timer.
		/// </summary>
		public string TimerTxtDaysOneText
		{
			get
			{
				return TextHelpers.GetVisualText(_timerTxt_days_one);
			}
		}

		public string TimerTxtDaysOtherText
		{
			get
			{
				return TextHelpers.GetVisualText(_timerTxt_days_other);
			}
		}

		public string TimerTxtDaysManyText
		{
			get
			{
				return TextHelpers.GetVisualText(_timerTxt_days_many);
			}
		}

		public string TimerTxtDaysFewText
		{
			get
			{
				return TextHelpers.GetVisualText(_timerTxt_days_few);
			}
		}

		public string TimerTxtDaysTwoText
		{
			get
			{
				return TextHelpers.GetVisualText(_timerTxt_days_two);
			}
		}

		public string TimerTxtDaysZeroText
		{
			get
			{
				return TextHelpers.GetVisualText(_timerTxt_days_zero);
			}
		}
	}
}
