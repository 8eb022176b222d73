/*
 * Drives the widget's scene, and every visible change goes through it. InitializeComponents binds
 * the named nodes, and the constructor then places four sprite reference nodes into placeholders,
 * whose sheets the setters swap. It also routes button clicks to the base handler and then to
 * Clicked. Animations and tooltips change only by posting named events to node state machines; the
 * notification methods choose a widget animation and then await the tooltip's show event.
 */
using System;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.Common.Node;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Sprite;
using SF.Common.UI;
using SF.Common.View.Sprite;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Viper.Extensions.Timer.View;
using BRITEVEX.Widgets.API;
using BRITEVEX.XHunt.Widget.Model;

namespace BRITEVEX.XHunt.Widget.View
{
	[SceneResource("XHunt/Widget/sceneXHuntWidget@.object", ScreenConstructor.Normal, SceneVersion.Normal)]
	public class XHuntWidgetView : WidgetViewBase<XHuntWidgetModel>, IXHuntWidgetView, ITimerView, IXHuntWidgetNotificationView
	{
		/// <summary>
		/// These public node fields are assigned only in InitializeComponents, by id lookup in the
		/// scene object.
		/// </summary>
		public ControlNode _widgetView;
		public ControlNode _tooltipNotificationMilestone;
		public ControlNode _tooltipStepReached;
		public ControlNode _dynamicWidgetBg;
		public ControlNode _widgetAnim;
		public BitmapTextNode _xHuntProgressTxt;
		public ContainerNode _huntIconPlaceholder;
		public ContainerNode _texts;
		public BitmapTextNode _xhuntTimerTxt;
		public ControlNode _countReward;
		public ControlNode _tooltipCollectReward;
		public ButtonNode _widgetBtn;
		public BitmapTextNode _tooltip2_txt2;
		public BitmapTextNode _tooltip2_txt1;
		public BitmapTextNode _tooltip1_txt2;
		public BitmapTextNode _tooltip1_txt1;
		public ContainerNode _dynamicWidgetTitle;
		public ContainerNode _huntIconAnim;
		public BitmapTextNode _countRewardNewTxt;
		public BitmapTextNode _plural_day_zero;
		public BitmapTextNode _plural_day_one;
		public BitmapTextNode _plural_day_two;
		public BitmapTextNode _plural_day_few;
		public BitmapTextNode _plural_day_many;
		public BitmapTextNode _plural_day_other;
		public BitmapTextNode _countRewardTxt;
		public MultilineBitmapTextNode _tooltip3_txt;

		/// <summary>
		/// These are created once in the constructor and stay attached to their placeholders; the
		/// SetWidget* and SetNotificationHuntIcon methods only swap the sheet they display.
		/// </summary>
		private readonly SpriteFrameSheetReferenceNode _bgRefNode;
		private readonly SpriteFrameSheetReferenceNode _titleRefNode;
		private readonly SpriteFrameSheetReferenceNode _iconRefNode;
		private readonly SpriteFrameSheetReferenceNode _notificationIconRefNode;
		private readonly IPluralTextResolver _textResolver;
		/// <summary>
		/// The {0} slot lines up with the node ids under _texts, for example plural_day_one and
		/// plural_day_few, which InitializeComponents looks up.
		/// </summary>
		private const string PluralDayTemplate = "plural_day_{0}";

		/// <summary>
		/// Starting with an empty delegate lets OnClicked invoke Clicked without a null check when
		/// no presenter is subscribed.
		/// </summary>
		public event Action Clicked = () => { };
		public IPluralTextResolver TimerTextResolver => _textResolver;

		public XHuntWidgetView(ContainerNode rootNode, IHierarchicContentManager contentManager, IPluralTextResolver textResolver)
		: base(rootNode, contentManager)
		{
			// _texts, _dynamicWidgetBg and the other placeholders are assigned only in
			// InitializeComponents, so this body depends on that having run during the base
			// constructor; otherwise these calls would meet null nodes.
			_textResolver = textResolver.InitFromArt(_texts, PluralDayTemplate);
			_bgRefNode = new SpriteFrameSheetReferenceNode(rootNode.Game);
			_dynamicWidgetBg.AddChild(_bgRefNode);

			_titleRefNode = new SpriteFrameSheetReferenceNode(rootNode.Game);
			_dynamicWidgetTitle.AddChild(_titleRefNode);

			_iconRefNode = new SpriteFrameSheetReferenceNode(rootNode.Game);
			_huntIconPlaceholder.AddChild(_iconRefNode);
			_notificationIconRefNode = new SpriteFrameSheetReferenceNode(rootNode.Game);
			_huntIconAnim.AddChild(_notificationIconRefNode);
			_widgetBtn.Clicked += OnClicked;
		}

		private void OnClicked()
		{
			// The base click handling runs before subscribers to Clicked are notified.
			WidgetClicked();
			Clicked();
		}

		public void SetWidgetProgress(string progressStr)
		{
			_xHuntProgressTxt.TextRenderer.Text = progressStr;
		}

		public void SetRemainingTime(string timerStr)
		{
			// Both method names write the same timer text node.
			SetTimer(timerStr);
		}
		public void SetTimer(string timerStr)
		{
			_xhuntTimerTxt.TextRenderer.Text = timerStr;
		}

		public void SetWidgetHuntIcon(SpriteFrameSheet sprite)
		{
			_iconRefNode.SetSpriteFrameSheet(sprite);
		}
		public void SetWidgetBg(SpriteFrameSheet sprite)
		{
			_bgRefNode.SetSpriteFrameSheet(sprite);
		}
		public void SetWidgetTitle(SpriteFrameSheet sprite)
		{
			_titleRefNode.SetSpriteFrameSheet(sprite);
		}
		public void SetNotificationHuntIcon(SpriteFrameSheet sprite)
		{
			_notificationIconRefNode.SetSpriteFrameSheet(sprite);
		}

		public void SetRewardCounter(string countStr)
		{
			// The same count goes to the countReward panel text and to its copy under widgetAnim,
			// so both show one value whichever is visible.
			_countRewardTxt.TextLineRenderer.Text = countStr;
			_countRewardNewTxt.TextLineRenderer.Text = countStr;
		}
		public void SetRewardCounterActive(bool active)
		{
			if (active)
			{
				CountReward_Show();
			}
			else
			{
				CountReward_Dis();
			}
		}

		public async Task<Unit> PlayStepNotification(string counterStr, bool withPresent)
		{
			// The step counter text is set before any animation starts, so the tooltip never shows
			// a stale value.
			_tooltip1_txt2.TextLineRenderer.Text = counterStr;

			// The widget animation event is posted without waiting; only the tooltip's show event
			// below is awaited.
			if (withPresent)
			{
				WidgetAnim_StepWithPresent();
			}
			else
			{
				WidgetAnim_StepReached();
			}

			// The returned task completes when this async post completes, so callers can sequence
			// notifications on it.
			await _tooltipStepReached.PostStateMachineEventAsync("show");

			return Unit.Nothing;
		}
		public void SetWidgetRewardStateActive(bool active)
		{
			// true selects the resting staticMilestone state and false the plain static state.
			if (active)
			{
				WidgetAnim_StaticMilestone();
			}
			else
			{
				WidgetAnim_Static();
			}
		}

		public async Task<Unit> PlayMilestoneNotification(bool withPresent)
		{
			// Same pattern as PlayStepNotification, but no tooltip text is set here.
			if (withPresent)
			{
				WidgetAnim_MilestoneWithPresent();
			}
			else
			{
				WidgetAnim_Milestone();
			}

			await _tooltipNotificationMilestone.PostStateMachineEventAsync("show");

			return Unit.Nothing;
		}
		public void SetRewardIndicationActive(bool active)
		{
			// true posts "show" to the collect-reward tooltip and false posts "dis".
			if (active)
			{
				TooltipCollectReward_Show();
			}
			else
			{
				TooltipCollectReward_Dis();
			}
		}


		// events:
		public void TooltipNotificationMilestone_Dis()
		{
			// Each wrapper below posts one fixed event name to a single node's state machine
			// synchronously, unlike the awaited posts in the notification methods.
			_tooltipNotificationMilestone.PostStateMachineEvent("dis");
		}
		public void TooltipNotificationMilestone_Show()
		{
			_tooltipNotificationMilestone.PostStateMachineEvent("show");
		}
		public void TooltipNotificationMilestone_Disappear()
		{
			_tooltipNotificationMilestone.PostStateMachineEvent("disappear");
		}
		public void TooltipStepReached_Dis()
		{
			_tooltipStepReached.PostStateMachineEvent("dis");
		}
		public void TooltipStepReached_Show()
		{
			_tooltipStepReached.PostStateMachineEvent("show");
		}
		public void TooltipStepReached_Disappear()
		{
			_tooltipStepReached.PostStateMachineEvent("disappear");
		}

		public void WidgetAnim_Static()
		{
			// static and staticMilestone are the resting states used by
			// SetWidgetRewardStateActive; stepReached, stepWithPresent, milestone and
			// milestoneWithPresent are posted by the two notification methods.
			_widgetAnim.PostStateMachineEvent("static");
		}
		public void WidgetAnim_StaticMilestone()
		{
			_widgetAnim.PostStateMachineEvent("staticMilestone");
		}
		public void WidgetAnim_StepReached()
		{
			_widgetAnim.PostStateMachineEvent("stepReached");
		}
		public void WidgetAnim_StepWithPresent()
		{
			_widgetAnim.PostStateMachineEvent("stepWithPresent");
		}
		public void WidgetAnim_Milestone()
		{
			_widgetAnim.PostStateMachineEvent("milestone");
		}
		public void WidgetAnim_MilestoneWithPresent()
		{
			_widgetAnim.PostStateMachineEvent("milestoneWithPresent");
		}

		public void CountReward_Dis()
		{
			_countReward.PostStateMachineEvent("dis");
		}
		public void CountReward_Show()
		{
			_countReward.PostStateMachineEvent("show");
		}

		public void TooltipCollectReward_Dis()
		{
			_tooltipCollectReward.PostStateMachineEvent("dis");
		}
		public void TooltipCollectReward_Show()
		{
			_tooltipCollectReward.PostStateMachineEvent("show");
		}
		public void TooltipCollectReward_Disappear()
		{
			_tooltipCollectReward.PostStateMachineEvent("disappear");
		}

		public void WidgetBtn_Up()
		{
			_widgetBtn.PostStateMachineEvent("up");
		}
		public void WidgetBtn_Dis()
		{
			_widgetBtn.PostStateMachineEvent("dis");
		}


		protected override void InitializeComponents()
		{
			// Lookups start from the scene root, and every later lookup searches inside a node
			// found earlier, so the nesting here has to match the scene.
			_widgetView = _sceneObject.FindById<ControlNode>("WidgetView");
			_tooltipNotificationMilestone = _widgetView.FindById<ControlNode>("tooltipNotificationMilestone");
			_tooltipStepReached = _widgetView.FindById<ControlNode>("tooltipStepReached");
			_dynamicWidgetBg = _widgetView.FindById<ControlNode>("dynamicWidgetBg");
			_widgetAnim = _widgetView.FindById<ControlNode>("widgetAnim");
			_xHuntProgressTxt = _widgetView.FindById<BitmapTextNode>("XHuntProgressTxt");
			_huntIconPlaceholder = _widgetView.FindById<ContainerNode>("huntIconPlaceholder");
			_texts = _widgetView.FindById<ContainerNode>("texts");
			_xhuntTimerTxt = _widgetView.FindById<BitmapTextNode>("xhuntTimerTxt");
			_countReward = _widgetView.FindById<ControlNode>("countReward");
			_tooltipCollectReward = _widgetView.FindById<ControlNode>("tooltipCollectReward");
			_widgetBtn = _widgetView.FindById<ButtonNode>("widgetBtn");
			// These searches run inside the tooltip and anim nodes found above, so those fields
			// must be assigned first.
			_tooltip2_txt2 = _tooltipNotificationMilestone.FindById<BitmapTextNode>("tooltip2_txt2");
			_tooltip2_txt1 = _tooltipNotificationMilestone.FindById<BitmapTextNode>("tooltip2_txt1");
			_tooltip1_txt2 = _tooltipStepReached.FindById<BitmapTextNode>("tooltip1_txt2");
			_tooltip1_txt1 = _tooltipStepReached.FindById<BitmapTextNode>("tooltip1_txt1");
			_dynamicWidgetTitle = _widgetAnim.FindById<ContainerNode>("dynamicWidgetTitle");
			_huntIconAnim = _widgetAnim.FindById<ContainerNode>("huntIconAnim");
			_countRewardNewTxt = _widgetAnim.FindById<BitmapTextNode>("countRewardNewTxt");
			// These ids follow the PluralDayTemplate pattern with the zero, one, two, few, many
			// and other forms.
			_plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");
			_plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");
			_plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");
			_plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");
			_plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");
			_plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");
			_countRewardTxt = _countReward.FindById<BitmapTextNode>("countRewardTxt");
			_tooltip3_txt = _tooltipCollectReward.FindById<MultilineBitmapTextNode>("tooltip3_txt");
			// The base step runs only after every field is set, so anything it triggers can
			// already use the nodes.
			base.InitializeComponents();
		}


		/// <summary>
		/// Each plural property returns the text the art node currently displays.
		/// </summary>
		public string PluralDayZeroText => _plural_day_zero.GetVisualText();

		public string PluralDayOneText => _plural_day_one.GetVisualText();

		public string PluralDayTwoText => _plural_day_two.GetVisualText();

		public string PluralDayFewText => _plural_day_few.GetVisualText();

		public string PluralDayManyText => _plural_day_many.GetVisualText();

		public string PluralDayOtherText => _plural_day_other.GetVisualText();
	}
}
