/*
 * Binds the clan banner scene to code. InitializeComponents looks up the scene nodes by id, and
 * the constructor then builds two overlapping banner holders inside bannerHolder and wires its
 * touch input. Swipes and taps on bannerHolder become the ShowNextBannerSwipe,
 * ShowPreviousBannerSwipe and BannerClicked events. Presenters show, hide and switch the five dots
 * by index, and the timer text is built from the hidden timer_left node used as a format string.
 */
#region

using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Events;
using Monosyne.Input;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Models;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;

#endregion

namespace BRITEVEX.Clans.Arena.Banners.View
{
	[SceneResource("Clans/Banners/sceneBanner.object", version: SceneVersion.Version2)]
	public class ClanBannersView : UIControlV3, IClanBannersView, IBannerContainerView, IBannerExpirationTimerView,
		IBannerIndicationView, IBannerLoadingAnimationView
	{
		/// <summary>
		/// Formatting this with a plural category such as zero, one or few gives the ids of the
		/// plural_day_* nodes looked up in InitializeComponents, e.g. "plural_day_few".
		/// </summary>
		private const string PluralDayTemplate = "plural_day_{0}";
		
		/// <summary>
		/// Each event starts with an empty handler, so it can be raised without a null check even
		/// when nobody has subscribed.
		/// </summary>
		public event Action Disposing = () => { };
		public event Action BannerClicked = () => { };
		public event Action ShowPreviousBannerSwipe = () => { };
		public event Action ShowNextBannerSwipe = () => { };
		
		private readonly IPluralTextResolver _timerTextResolver;

		private ContainerNode _bannerHolderOne;
		private ContainerNode _bannerHolderTwo;
		/// <summary>
		/// Parallel to _bannerLayoutIndicators: index i in both arrays refers to the same dot, 0 to
		/// 4, filled by InitBannerIndicators.
		/// </summary>
		private WidgetNode[] _bannerIndicators;
		private BoundsLayoutElementNode[] _bannerLayoutIndicators;

		/// <summary>
		/// These are assigned in InitializeComponents. The constructor body already reads
		/// _bannerHolder and the dot fields, so they must be set by the time the base constructor
		/// returns.
		/// </summary>
		public ControlNode _banner;
		public ControlNode _timerContainer;
		public WidgetNode _bannerHolder;
		public LinearLayoutGroupNode _dots;
		public ControlNode _texts;
		public BitmapTextNode _timerTxt;
		public BoundsLayoutElementNode _dotItem4;
		public BoundsLayoutElementNode _dotItem3;
		public BoundsLayoutElementNode _dotItem2;
		public BoundsLayoutElementNode _dotItem1;
		public BoundsLayoutElementNode _dotItem0;
		public BitmapTextNode _plural_day_zero;
		public BitmapTextNode _plural_day_one;
		public BitmapTextNode _plural_day_two;
		public BitmapTextNode _plural_day_few;
		public BitmapTextNode _plural_day_many;
		public BitmapTextNode _plural_day_other;
		public BitmapTextNode _timer_left;
		public BitmapTextNode _claim_timer_left;
		public WidgetNode _dotItem4dotItem;
		public WidgetNode _dotItem3dotItem;
		public WidgetNode _dotItem2dotItem;
		public WidgetNode _dotItem1dotItem;
		public WidgetNode _dotItem0dotItem;
		
		public ContainerNode BannerContainerOne => _bannerHolderOne;
		public ContainerNode BannerContainerTwo => _bannerHolderTwo;
		public ContainerNode BannerContainersHolder => _bannerHolder;
		public WidgetNode[] BannerIndication => _bannerIndicators;
		public IPluralTextResolver TimerTextResolver => _timerTextResolver;

		public ClanBannersView(ContainerNode rootNode, IHierarchicContentManager contentManager, IPluralTextResolver textResolver)
            : base(rootNode, contentManager)
		{
			// The initialised resolver is what TimerTextResolver hands to the expiration timer
			// presenter for formatting the countdown.
			_timerTextResolver = textResolver.InitFromArt(this, PluralDayTemplate);

            InitBannerIndicators();
			CreateBannerHolders();
			// Touch is handled only on bannerHolder; Dispose removes this same handler.
			_bannerHolder.TouchEvent += OnTouchEvent;
		}

		/// <summary>
		/// Both holders copy bannerHolder's transform and bounds, so they overlap exactly.
		/// BannerContainerPresenter alternates between them, filling the free one with the next
		/// banner and sliding it in while the current one slides out.
		/// </summary>
		private void CreateBannerHolders()
		{
			_bannerHolderOne = new ContainerNode(Game, new TransformModel(_bannerHolder.TransformModel));
			_bannerHolderOne.Id = "BannerHolderOne";
			_bannerHolderOne.BoundingRect = _bannerHolder.BoundingRect;
			_bannerHolder.AddChild(_bannerHolderOne);
			
			_bannerHolderTwo = new ContainerNode(Game,  new TransformModel(_bannerHolder.TransformModel));
			_bannerHolderTwo.Id = "BannerHolderTwo";
			_bannerHolderTwo.BoundingRect = _bannerHolder.BoundingRect;
			_bannerHolder.AddChild(_bannerHolderTwo);
		}

		/// <summary>
		/// A swipe is accepted whatever its direction, but only left (next) and right (previous)
		/// raise an event. A tap or long touch raises BannerClicked on the next frame pass rather
		/// than inside touch handling, and other touch kinds are not accepted here.
		/// </summary>
		private void OnTouchEvent(WidgetNode widget, AbstractTouchEvent e)
		{
			if (e is SwipeEvent swipe)
			{
				e.Accept();
				switch (swipe.Direction)
				{
					case Monosyne.Input.SwipeDirection.Left:
						Dev.Log.Debug("Show next banner");
						ShowNextBannerSwipe();
						break;
					case Monosyne.Input.SwipeDirection.Right:
						Dev.Log.Debug("Show previous banner");
						ShowPreviousBannerSwipe();
						break;
				}
			}
			else if (e is TapEvent || e is LongTouchEvent)
			{
				e.Accept();
				Game.NextFrameActionPass.Add(() => BannerClicked());
			}
		}

		private void InitBannerIndicators()
		{
			_bannerLayoutIndicators = new[]
			{
				_dotItem0,
				_dotItem1,
				_dotItem2,
				_dotItem3,
				_dotItem4
			};
			_bannerIndicators = new[]
			{
				_dotItem0dotItem,
				_dotItem1dotItem,
				_dotItem2dotItem,
				_dotItem3dotItem,
				_dotItem4dotItem,
			};
		}
		
		/// <summary>
		/// index must lie in 0..4, the length of both arrays. Clearing LayoutElement.Ignore puts
		/// the dot back into the dots layout; HideIndicator sets it, so with three banners only
		/// dots 0 to 2 are laid out.
		/// </summary>
		public void ShowIndicator(int index)
		{
			_bannerIndicators[index].Hidden = false;
			_bannerLayoutIndicators[index].Hidden = false;
			_bannerLayoutIndicators[index].LayoutElement.Ignore = false;
		}

		public void HideIndicator(int index)
		{
			_bannerIndicators[index].Hidden = true;
			_bannerLayoutIndicators[index].Hidden = true;
			_bannerLayoutIndicators[index].LayoutElement.Ignore = true;
		}

		/// <summary>
		/// Show and Hide toggle only the timer container; banners and dots are untouched.
		/// </summary>
		public void Show()
		{
			_timerContainer.Hidden = false;
		}

		public void Hide()
		{
			_timerContainer.Hidden = true;
		}

		/// <summary>
		/// The visible text of timer_left is the format string and timeToEnd fills {0}: if it read
		/// "Ends in {0}" and timeToEnd were "2d 5h", timerTxt would show "Ends in 2d 5h".
		/// </summary>
		public void UpdateText(string timeToEnd)
		{
			_timerTxt.TextLineRenderer.Text = string.Format(_timer_left.TextLineRenderer.Text, timeToEnd);
		}

		/// <summary>
		/// Only on an explicit dispose is the touch handler removed and Disposing raised, both
		/// before base.Dispose runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_bannerHolder.TouchEvent -= OnTouchEvent;
				Disposing();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each pair posts "off" or "on" to one dot's state machine; BannerIndicationPresenter
		/// switches the same states through StateMachine.SendEvent instead.
		/// </summary>
		public void DotItem4dotItem_Off()
		{
			_dotItem4dotItem.PostStateMachineEvent("off");
		}

		public void DotItem4dotItem_On()
		{
			_dotItem4dotItem.PostStateMachineEvent("on");
		}

		public void DotItem3dotItem_Off()
		{
			_dotItem3dotItem.PostStateMachineEvent("off");
		}

		public void DotItem3dotItem_On()
		{
			_dotItem3dotItem.PostStateMachineEvent("on");
		}

		public void DotItem2dotItem_Off()
		{
			_dotItem2dotItem.PostStateMachineEvent("off");
		}

		public void DotItem2dotItem_On()
		{
			_dotItem2dotItem.PostStateMachineEvent("on");
		}

		public void DotItem1dotItem_Off()
		{
			_dotItem1dotItem.PostStateMachineEvent("off");
		}

		public void DotItem1dotItem_On()
		{
			_dotItem1dotItem.PostStateMachineEvent("on");
		}

		public void DotItem0dotItem_Off()
		{
			_dotItem0dotItem.PostStateMachineEvent("off");
		}

		public void DotItem0dotItem_On()
		{
			_dotItem0dotItem.PostStateMachineEvent("on");
		}

		/// <summary>
		/// Lookups are scoped, so their order matters. _banner and _timerContainer come first
		/// because bannerHolder, dots and the texts are searched beneath them. Every dot's child
		/// shares the id "dotItem", so each must be found under its own dotItemN.
		/// base.InitializeComponents runs last.
		/// </summary>
		protected override void InitializeComponents()
		{
			_banner = _sceneObject.FindById<ControlNode>("Banner");			
			_timerContainer = _sceneObject.FindById<ControlNode>("timerContainer");			
			_bannerHolder = _banner.FindById<WidgetNode>("bannerHolder");			
			_dots = _banner.FindById<LinearLayoutGroupNode>("dots");			
			_texts = _timerContainer.FindById<ControlNode>("texts");			
			_timerTxt = _timerContainer.FindById<BitmapTextNode>("timerTxt");			
			_dotItem4 = _dots.FindById<BoundsLayoutElementNode>("dotItem4");			
			_dotItem3 = _dots.FindById<BoundsLayoutElementNode>("dotItem3");			
			_dotItem2 = _dots.FindById<BoundsLayoutElementNode>("dotItem2");			
			_dotItem1 = _dots.FindById<BoundsLayoutElementNode>("dotItem1");			
			_dotItem0 = _dots.FindById<BoundsLayoutElementNode>("dotItem0");			
			_plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");			
			_plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");			
			_plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");			
			_plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");			
			_plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");			
			_plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");			
			_timer_left = _texts.FindById<BitmapTextNode>("timer_left");			
			_claim_timer_left = _texts.FindById<BitmapTextNode>("claim_timer_left");			
			_dotItem4dotItem = _dotItem4.FindById<WidgetNode>("dotItem");			
			_dotItem3dotItem = _dotItem3.FindById<WidgetNode>("dotItem");			
			_dotItem2dotItem = _dotItem2.FindById<WidgetNode>("dotItem");			
			_dotItem1dotItem = _dotItem1.FindById<WidgetNode>("dotItem");			
			_dotItem0dotItem = _dotItem0.FindById<WidgetNode>("dotItem");			
			base.InitializeComponents();
		}
		
		/// <summary>
		/// These read the current visual text of the template nodes on every access instead of
		/// caching it.
		/// </summary>
		public string PluralDayZeroText => _plural_day_zero.GetVisualText();

		public string PluralDayOneText => _plural_day_one.GetVisualText();

		public string PluralDayTwoText => _plural_day_two.GetVisualText();

		public string PluralDayFewText => _plural_day_few.GetVisualText();

		public string PluralDayManyText => _plural_day_many.GetVisualText();

		public string PluralDayOtherText => _plural_day_other.GetVisualText();

		public string TimerLeftText => _timer_left.GetVisualText();

		public string ClaimTimerLeftText => _claim_timer_left.GetVisualText();
	}
}
