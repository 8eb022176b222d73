/*
 * Drives a horizontally scrolling adventure map screen built from a portrait scene: it binds named
 * scene nodes, wraps the background and everything beside it in a scroll area, and places station
 * views into fifteen fixed icon slots. Callers set the background (which fixes the scroll width),
 * fill and animate stations, then move the view with CenterToPosition or AnimateRoad, which both
 * go through ScrollToPosition. Trail and panel animations are driven by posting named events to
 * node state machines. Icon slots far outside the viewport are hidden on every scroll, and custom
 * assets arrive through the two key-to-handler dictionaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View.Customization;
using BRITEVEX.Adventures.Data;
using BRITEVEX.Adventures.View.Resources;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.TextResources;
using ContentSystem.Scenes;

namespace BRITEVEX.Adventures.View.Map
{
	[SceneResource("Adventures/Map/sceneMap@.object", ScreenConstructor.Portrait, SceneVersion.Version3)]
	public class AdventuresMapView : UIControlV3, IAdventuresTimerView, IAdventuresPowerUpMapView, ICustomizableViewItem
	{
		#region Fields

		/// <summary>
		/// Slot containers in order, so station position N (1-based) lives in _mapIcons[N - 1].
		/// </summary>
		private readonly ContainerNode[] _mapIcons;
		private readonly ScrollAreaNode _scrollArea;
		/// <summary>
		/// Maps an asset key to the code that puts that asset's stream into a header or timer node.
		/// </summary>
		private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers;
		private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers;

		/// <summary>
		/// Pixels past each viewport edge within which an icon stays visible; 1.2 widens scroll
		/// content beyond the background width.
		/// </summary>
		private const int IconViewPositionBuffer = 450;
		private const float ScrollOffset = 1.2f;
		private const int VerticalScrollContent = 0;
		private const int StepAnimationDelay = 200;
		private const int LatestStepAnimationDelay = 600;

		#endregion

		#region Properties
		
		public WidgetNode _bgBlocker;
		public ControlNode _bgAnimation;
		public ControlNode _trails;
		public ControlNode _icons;
		public ControlNode _header;
		public ControlNode _powerUpTimer;

		public ControlNode _containerJackpotPanel;

        public WidgetNode _bgHolder;
		public ContainerNode _placeIcon_0;
		public ContainerNode _placeIcon_1;
		public ContainerNode _placeIcon_2;
		public ContainerNode _placeIcon_3;
		public ContainerNode _placeIcon_4;
		public ContainerNode _placeIcon_5;
		public ContainerNode _placeIcon_6;
		public ContainerNode _placeIcon_7;
		public ContainerNode _placeIcon_8;
		public ContainerNode _placeIcon_9;
		public ContainerNode _placeIcon_10;
		public ContainerNode _placeIcon_11;
		public ContainerNode _placeIcon_12;
		public ContainerNode _placeIcon_13;
		public ContainerNode _placeIcon_14;
		public ContainerNode _headerContainer;
		public RenderTargetNode _amount;
		public ContainerNode _questContainer;
		public ControlNode _clock;
		public ControlNode _titleTxt;
		public ButtonNode _btn_close;
		public ButtonNode _btn_info;
		public BitmapTextNode _timeLeft;
		public WidgetNode _timerTouch;
		public BitmapTextNode _txtTotalWin;
		public ContainerNode _bgTimer;
		public BitmapTextNode _txtTimer;

		public ControlNode _chapter;
		public ControlNode _viewBtnInfo;
		public BitmapTextNode _completeChapterTxt;

		public Size BackgroundHolderSize => _bgHolder.BoundingRect.Size();

		public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers => _customGraphicAssetsHandlers;
		public Dictionary<string, Action<string>> CustomTextsAssetsHandlers => _customTextsAssetsHandlers;
		/// <summary>
		/// Both events start with an empty delegate so they can be raised without a null check.
		/// </summary>
		public event Action PowerUpInfoClicked = delegate {};
		public event Action InfoButtonClicked = delegate { };

		public ButtonNode CloseButton => _btn_close;
		public ContainerNode JackpotPanelContainer => _containerJackpotPanel;
		
		#endregion

		#region Constructors

		public AdventuresMapView(ContainerNode rootNode, IHierarchicContentManager contentManager) : base(rootNode, contentManager)
		{
			// Reads the _placeIcon fields, so InitializeComponents must already have filled them
			// when this body runs.
			_mapIcons = new[]
			{
				_placeIcon_0, _placeIcon_1, _placeIcon_2, _placeIcon_3, _placeIcon_4, _placeIcon_5, _placeIcon_6, _placeIcon_7, _placeIcon_8,
				_placeIcon_9, _placeIcon_10, _placeIcon_11, _placeIcon_12, _placeIcon_13, _placeIcon_14
			};

			// The background holder is sized to the projection planes, and SetupMapScroll then
			// uses that size as the scroll viewport.
			_bgHolder.BoundingRect.Width = (int) Game.RenderContext.DeviceContext.ProjectionState.Description.Planes.Width;
			_bgHolder.BoundingRect.Height = (int) Game.RenderContext.DeviceContext.ProjectionState.Description.Planes.Height;

			_scrollArea = SetupMapScroll();
			_scrollArea.Scroll += SetHoldersVisibility;

			// Only tap events on the timer area raise PowerUpInfoClicked.
			_timerTouch.TouchEvent += (w, e) =>
				e.FilterEvent<TapEvent>(PowerUpInfoClicked);

			_customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>
			{
				{
					"header_background", (x) => x.AddCustomImage(_headerContainer, ComponentRemoveMode.Dispose)
				},
				{"header_logo", x => x.AddCustomImage(_questContainer, ComponentRemoveMode.Dispose)},
				{"timer_background", x => x.AddCustomImage(_bgTimer, ComponentRemoveMode.Dispose)},
			};

			_customTextsAssetsHandlers = new Dictionary<string, Action<string>>
			{
				{
					"header_text", (x) => _completeChapterTxt.TextRenderer.Text = x
				}
			};

			// The info button starts in its off state until SetJackpotMode turns it on.
			ViewBtnInfo_OffBtnInfo();
		}

		public void SetJackpotMode()
		{
			ViewBtnInfo_OnBtnInfo();
			// Each call subscribes another handler, so calling this twice raises InfoButtonClicked
			// twice per click.
			_btn_info.Clicked += () =>
			{
				InfoButtonClicked();
			};
		}

		/// <summary>
		/// Moves every sibling of the background animation, itself included, into a new scroll area
		/// that takes their place under the same parent.
		/// </summary>
		private ScrollAreaNode SetupMapScroll()
		{
			var scrollArea = new ScrollAreaNode(Game, Size.Empty, VerticalScrollContent);
			scrollArea.BoundingRect = new Rectangle(_bgAnimation.TransformModel.Position, _bgHolder.BoundingRect.Size());
			scrollArea.ScrollBehaviour = new BounceableScrollBehavior(FramePulse) {Resistance = 0};

			var oldParent = (ContainerNode) _bgAnimation.Parent;
			// The children are copied first because RemoveAllChildren empties the live collection
			// the loop would otherwise read.
			var contents = new List<AbstractNode>(oldParent.Children);
			oldParent.RemoveAllChildren();
			foreach (var content in contents)
			{
				scrollArea.AddContent(content);
			}

			oldParent.AddChild(scrollArea);
			return scrollArea;
		}

		/// <summary>
		/// Hides icon slots whose X lies outside the visible range widened by the buffer; e.g.
		/// offset 1000 and viewport 720 keep slots with X from 550 to 2170.
		/// </summary>
		private void SetHoldersVisibility(Vector2D offset)
		{
			var minX = offset.X;
			var viewportWidth = _scrollArea.ViewportSize.Width;
			var maxX = minX + viewportWidth;

			foreach (var place in _mapIcons)
			{
				var isInView = place.TransformModel.PositionX >= minX - IconViewPositionBuffer &&
				               place.TransformModel.PositionX <= maxX + IconViewPositionBuffer;
				place.Hidden = !isInView;
			}
		}

		public void SetBackground(AbstractNode backgroundImage)
		{
			_bgHolder.AddChild(backgroundImage);
			// Scroll content is 20% wider than the image, e.g. a 2000 px background gives 2400 px;
			// height 0 leaves vertical scrolling out.
			var scrollWidth = backgroundImage.BoundingRect.Width * ScrollOffset;
			_scrollArea.ContentSize = new Size((int) scrollWidth, 0);
		}

		public Task ZoomOutBackground()
		{
			return _bgAnimation.PostStateMachineEventAsync("move");
		}

		public void SetTotalRewardText(double rewardAmount)
		{
			_txtTotalWin.TextLineRenderer.Text = string.Format(AppResources.Adventures_Map_Coins, rewardAmount.ToCommaSeparatedString());
		}

		/// <summary>
		/// Null entries are skipped, and the attached station node becomes a child of its slot.
		/// </summary>
		public void FillSteps(IEnumerable<AdventuresMapStation> steps)
		{
			foreach (var step in steps)
			{
				if(step == null) continue;
				// Position is clamped into a valid slot: 0 or less goes to slot 0, 3 goes to index
				// 2, and 20 goes to the last index, 14.
				var partIndex = Math.Max(0, Math.Min(step.Position, _mapIcons.Length) - 1);
				_mapIcons[partIndex].AddChild(step);
			}
		}

		/// <summary>
		/// Unlike FillSteps there is no clamping here, so every position must be from 1 to 15.
		/// </summary>
		public async Task AnimateSteps(AdventuresMapStation[] steps)
		{
			foreach (var step in steps)
			{
				if (step == null) continue;
				// Compares the slot's unscrolled X with the viewport width, so only stations on
				// the first screen play their intro, 200 ms apart; the rest appear at once.
				if (_mapIcons[step.Position - 1].TransformModel.PositionX <= _scrollArea.ViewportSize.Width)
				{
					step.InitAnimation();
					await Task.Delay(StepAnimationDelay);
				}
				else
				{
					step.ShowStatic();
				}
			}

			// The extra 600 ms lets the last started animation play before the task completes.
			await Task.Delay(LatestStepAnimationDelay);
		}

		public void ShowPowerUpTimer(TimeSpan remainingTime)
		{
			PowerUpTimer_Show();
			UpdateRemainingPowerUpTime(remainingTime);
		}

		public void UpdateRemainingPowerUpTime(TimeSpan newTime)
		{
			// Shows only minutes and seconds of the span, so 1:05:07 displays as 05:07.
			_timeLeft.TextLineRenderer.Text = $"{newTime:mm\\:ss}";
		}

		public void HidePowerUpTimerWithAnimation()
		{
			PowerUpTimer_Hide();
		}

		public void HidePowerUpTimer()
		{
			PowerUpTimer_Default();
		}

		/// <summary>
		/// Snaps the trail leading to this position to its end state without animating; position 5
		/// runs trail_3, and a name with no action (such as trail_-1 for position 1) does nothing.
		/// </summary>
		public void SetRoadPosition(int position)
		{
			var lineName = $"trail_{position - 2}";
			if (_trails.Actions.TryGetValue(lineName, out var action))
			{
				action.Begin();
				action.Step(action.DurationInMilliseconds);
				action.End();
			}
		}

		/// <summary>
		/// The scroll starts without being awaited, then trails play one after another; from 2 to 4
		/// plays trail_1 then trail_2, which matches SetRoadPosition(4).
		/// </summary>
		public async Task AnimateRoad(int from, int to)
		{
			ScrollToPosition(to);

			for (var i = from; i < to; i++)
			{
				var lineName = $"trail_{i - 1}";
				await _trails.PostStateMachineEventAsync(lineName);
			}
		}

		public void UpdateTimer(TimeSpan seconds)
		{
			// Passes the remaining ticks with plural and singular day labels to the formatter.
			_txtTimer.TextLineRenderer.Text = TimeFormatter.FormatTimeToEnd(seconds.Ticks, BRITEVEX.TextResources.AppResources.Adventures_Map_Timer_Days, BRITEVEX.TextResources.AppResources.Adventures_Map_Timer_Day);
		}

		/// <summary>
		/// The returned task completes on the next ScrollFinished of the scroll-to behaviour; the
		/// second delegate removes the handler again.
		/// </summary>
		public Task CenterToPosition(int stepStationPosition)
		{
			ScrollToPosition(stepStationPosition);

			return TaskUtils.FromEvent<Action>(
				s =>
				{
					_scrollArea.ScrollToBehaviour.ScrollFinished += s;
				},
				s =>
				{
					_scrollArea.ScrollToBehaviour.ScrollFinished -= s;
				});
		}

		private void ScrollToPosition(int stepStationPosition)
		{
			// Puts the slot at the viewport's horizontal centre: slot X minus holder X minus half
			// the viewport width, e.g. 1800 - 0 - 360 = 1440.
			var originX = _mapIcons[stepStationPosition - 1].TransformModel.Position.X - _bgHolder.TransformModel.Position.X - _scrollArea.BoundingRect.Width / 2f;
			// Clamps into the scrollable range; with 2400 content and 720 viewport the limit is
			// 1680, a slot at X 200 gives -160 and becomes 0, and content narrower than the
			// viewport gives 0.
			originX = Math.Max(0, Math.Min(_scrollArea.ContentSize.Width - _scrollArea.BoundingRect.Width, originX));
			_scrollArea.ScrollTo(new Vector2D(originX, VerticalScrollContent));
		}

		public void SetTooltipParent(AdventuresPayStationTooltip tooltip, int position)
		{
			// Both scroll behaviours are stopped so the map stays still while the tooltip is
			// anchored to its slot.
			_scrollArea.ScrollToBehaviour.Cancel();
			_scrollArea.ScrollBehaviour.Cancel();
			// Position is 1-based like the other slot lookups.
			tooltip.mapIcon = _mapIcons[position - 1];
		}

		/// <summary>
		/// The background and blocker are not touched, so the map stays visible behind the hidden
		/// panels.
		/// </summary>
		public void HideUi()
		{
			_trails.Hidden = true;
			_icons.Hidden = true;
			_header.Hidden = true;
			_powerUpTimer.Hidden = true;
			_containerJackpotPanel.Hidden = true;
		}
		
		public void ShowUi()
		{
			_trails.Hidden = false;
			_icons.Hidden = false;
			_header.Hidden = false;
			_powerUpTimer.Hidden = false;
			_containerJackpotPanel.Hidden = false;
		}
		#endregion
		#region Xml



		/// <summary>
		/// Each method below only posts the named event to one node's state machine; the node's
		/// scene defines what that event does.
		/// </summary>
		public void BgAnimation_Default()
		{
			_bgAnimation.PostStateMachineEvent("default");
		}

		public void BgAnimation_Move()
		{
			_bgAnimation.PostStateMachineEvent("move");
		}

		public void Trails_Default()
		{
			_trails.PostStateMachineEvent("default");
		}

		public void Trails_Trail0()
		{
			_trails.PostStateMachineEvent("trail_0");
		}

		public void Trails_Trail1()
		{
			_trails.PostStateMachineEvent("trail_1");
		}

		public void Trails_Trail2()
		{
			_trails.PostStateMachineEvent("trail_2");
		}

		public void Trails_Trail3()
		{
			_trails.PostStateMachineEvent("trail_3");
		}

		public void Trails_Trail4()
		{
			_trails.PostStateMachineEvent("trail_4");
		}

		public void Trails_Trail5()
		{
			_trails.PostStateMachineEvent("trail_5");
		}

		public void Trails_Trail6()
		{
			_trails.PostStateMachineEvent("trail_6");
		}

		public void Trails_Trail7()
		{
			_trails.PostStateMachineEvent("trail_7");
		}

		public void Trails_Trail8()
		{
			_trails.PostStateMachineEvent("trail_8");
		}

		public void Trails_Trail9()
		{
			_trails.PostStateMachineEvent("trail_9");
		}

		public void Trails_Trail10()
		{
			_trails.PostStateMachineEvent("trail_10");
		}

		public void Trails_Trail11()
		{
			_trails.PostStateMachineEvent("trail_11");
		}

		public void Trails_Trail12()
		{
			_trails.PostStateMachineEvent("trail_12");
		}

		public void Trails_Trail13()
		{
			_trails.PostStateMachineEvent("trail_13");
		}

		public void Header_Default()
		{
			_header.PostStateMachineEvent("default");
		}

		public void Header_Move()
		{
			_header.PostStateMachineEvent("move");
		}

		public void Btn_close_Up()
		{
			_btn_close.PostStateMachineEvent("up");
		}

		public void Btn_info_Up()
		{
			_btn_info.PostStateMachineEvent("up");
		}

		public void ViewBtnInfo_OffBtnInfo()
		{
			_viewBtnInfo.PostStateMachineEvent("offBtnInfo");
		}

		public void ViewBtnInfo_OnBtnInfo()
		{
			_viewBtnInfo.PostStateMachineEvent("onBtnInfo");
		}

		public void PowerUpTimer_Default()
		{
			_powerUpTimer.PostStateMachineEvent("default");
		}

		public void PowerUpTimer_Show()
		{
			_powerUpTimer.PostStateMachineEvent("show");
		}

		public void PowerUpTimer_Hide()
		{
			_powerUpTimer.PostStateMachineEvent("hide");
		}

		#endregion
		#region Components

		/// <summary>
		/// Lookups are nested, so each parent must be found before the nodes searched inside it
		/// (for example _amount before _txtTotalWin, and _chapter before _completeChapterTxt).
		/// </summary>
		protected override void InitializeComponents()
		{
			_bgBlocker = _sceneObject.FindById<WidgetNode>("BgBlocker");
			_bgAnimation = _sceneObject.FindById<ControlNode>("BgAnimation");
			_trails = _sceneObject.FindById<ControlNode>("trails");
			_icons = _sceneObject.FindById<ControlNode>("Icons");
			_header = _sceneObject.FindById<ControlNode>("Header");
			_powerUpTimer = _sceneObject.FindById<ControlNode>("PowerUpTimer");
			_containerJackpotPanel = _sceneObject.FindById<ControlNode>("containerJackpotPanel");
			_bgHolder = _bgAnimation.FindById<WidgetNode>("BgHolder");
			_placeIcon_0 = _icons.FindById<ContainerNode>("PlaceIcon_0");
			_placeIcon_1 = _icons.FindById<ContainerNode>("PlaceIcon_1");
			_placeIcon_2 = _icons.FindById<ContainerNode>("PlaceIcon_2");
			_placeIcon_3 = _icons.FindById<ContainerNode>("PlaceIcon_3");
			_placeIcon_4 = _icons.FindById<ContainerNode>("PlaceIcon_4");
			_placeIcon_5 = _icons.FindById<ContainerNode>("PlaceIcon_5");
			_placeIcon_6 = _icons.FindById<ContainerNode>("PlaceIcon_6");
			_placeIcon_7 = _icons.FindById<ContainerNode>("PlaceIcon_7");
			_placeIcon_8 = _icons.FindById<ContainerNode>("PlaceIcon_8");
			_placeIcon_9 = _icons.FindById<ContainerNode>("PlaceIcon_9");
			_placeIcon_10 = _icons.FindById<ContainerNode>("PlaceIcon_10");
			_placeIcon_11 = _icons.FindById<ContainerNode>("PlaceIcon_11");
			_placeIcon_12 = _icons.FindById<ContainerNode>("PlaceIcon_12");
			_placeIcon_13 = _icons.FindById<ContainerNode>("PlaceIcon_13");
			_placeIcon_14 = _icons.FindById<ContainerNode>("PlaceIcon_14");
			_headerContainer = _header.FindById<ContainerNode>("HeaderContainer");
			_amount = _header.FindById<RenderTargetNode>("Amount");
			_questContainer = _header.FindById<ContainerNode>("QuestContainer");
			_clock = _header.FindById<ControlNode>("Clock");
			_titleTxt = _header.FindById<ControlNode>("titleTxt");
			_btn_close = _header.FindById<ButtonNode>("btn_close");
			_btn_info = _header.FindById<ButtonNode>("btn_info");
			_timeLeft = _powerUpTimer.FindById<BitmapTextNode>("TimeLeft");
			_timerTouch = _powerUpTimer.FindById<WidgetNode>("timerTouch");
			_txtTotalWin = _amount.FindById<BitmapTextNode>("TxtTotalWin");
			_bgTimer = _clock.FindById<ContainerNode>("bgTimer");
			_txtTimer = _clock.FindById<BitmapTextNode>("txtTimer");

			_chapter = _titleTxt.FindById<ControlNode>("Chapter");
			_viewBtnInfo = _btn_info.FindById<ControlNode>("viewBtnInfo");
			_completeChapterTxt = _chapter.FindById<BitmapTextNode>("CompleteChapterTxt");

			// The base call comes after all fields are bound, so base initialization sees them
			// filled.
			base.InitializeComponents();
		}

		#endregion
	}
}
