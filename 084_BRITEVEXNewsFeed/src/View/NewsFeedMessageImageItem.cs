/*
 * Builds a scroll-list item view with an image, an optional countdown timer, a terms button and an
 * expandable read-more panel. The constructor moves the read-more text and link button out of
 * their scene layout into a scroll area, sizes that area from the section's bounds and paddings,
 * and keeps scrolling disabled until the panel is shown. A caller drives the view through its
 * interfaces: SetReadMoreContent sizes the scroll content, and the Show/Close/Hide methods switch
 * states and toggle scrolling. Every visual change is requested by posting a named event to a
 * scene node's state machine, and SetData only raises ModelUpdated.
 */
using System;
using Autofac;
using ContentSystem.Scenes;
using Core.Utils;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Layouts.Elements;
using Monosyne.Scene;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Sprite;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using SF.Common.Utils;
using BRITEVEX.DynamicFont.API;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.NewsFeed.Model;
using BRITEVEX.NewsFeed.Presenter.Contract.Item;
using BRITEVEX.NewsFeed.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.NewsFeed.View
{
    [SceneResource("NewsFeed/sceneNewsItems.object", ScreenConstructor.v300, SceneVersion.V1)]
    public class NewsFeedMessageImageItem : ScrollItemNode, IDataView<NewsFeedImageInAppItemModel>, INewsFeedReadMoreView, INewsFeedItemPresenterView, INewsFeedTimerView, INewsFeedImageContentView, INewsFeedTermsView
    {
        /// <summary>
        /// All three events start with an empty handler, so they can be raised without a null check
        /// even when nothing has subscribed.
        /// </summary>
        public event Action Disposing = () => { };
        public event Action<NewsFeedItemModelBase> ModelUpdated = a => { };
        public event Action TermsClicked = () => { };
        private readonly ScrollAreaNode _scroll;
        private readonly SpriteReferenceNode _imageNode;
        private readonly IPluralTextResolver _textResolver;
        /// <summary>
        /// Template passed with the timer container to InitFromArt, which returns the resolver
        /// later used to format the timer text.
        /// </summary>
        private const string PluralDayTemplate = "plural_day_{0}";

        public NewsFeedMessageImageItem(ContainerNode rootNode, IHierarchicContentManager contentManager, WebImageLoader webImageLoader, IPluralTextResolver textResolver, IDynamicFontBuilder fontBuilder)
            : base(rootNode, contentManager)
        {
            // Created with an empty size; its touch area, viewport and content size are set
            // further down and in SetReadMoreContent.
            _scroll = new ScrollAreaNode(rootNode.Game, Size.Empty);

            // The constructor body already reads component fields such as _timerContainer, so
            // those fields must be populated before it runs.
            _textResolver = textResolver.InitFromArt(_timerContainer, PluralDayTemplate);

            // The scroll area takes the text node's place in its parent. If that parent is not a
            // ContainerNode, the scroll area is not attached to any parent here.
            var parent = _txtReadMoreContent.Parent as ContainerNode;
            if (parent != null)
            {
                parent.RemoveChild(_txtReadMoreContent);
                parent.AddChild(_scroll);
            }

            // The link button is detached without a replacement because it is re-added below as
            // scroll content.
            var parentBtn = _btnLink.Parent as ContainerNode;
            if (parentBtn != null)
            {
                parentBtn.RemoveChild(_btnLink);
            }

            // The link button is placed under the text later, in SetReadMoreContent, at the
            // measured text height.
            _scroll.AddContent(_txtReadMoreContent);
            _scroll.AddContent(_btnLink);

            _scroll.TouchEvent += ScrollOnTouchEvent;

            _btnTermsOfService.TouchEvent += HandleTermsOfServiceClick;

            _scroll.ScrollBehaviour = new BounceableScrollBehavior(rootNode.Game.FramePulse);

            var paddingHorisontal = _layoutReadMore.LinearLayoutGroup.HorizontalPadding.Width;
            var paddingVertical = _layoutReadMore.LinearLayoutGroup.VerticalPadding.Height;

            // Starting at the negative paddings makes the touch area cover the whole section,
            // padding included. For paddings 10 and 8 and a 300x200 section, this gives the
            // rectangle (-10, -8, 300, 200).
            _scroll.TouchableArea = new Rectangle(-paddingHorisontal, -paddingVertical, _readMoreSection.BoundingRect.Width, _readMoreSection.BoundingRect.Height);

            // The viewport keeps the full width and removes the vertical padding from the top and
            // bottom. With the numbers above, it is 300 wide and 200 - 16 = 184 high.
            _scroll.ViewportSize = new Size(_scroll.TouchableArea.Width, _scroll.TouchableArea.Height - paddingVertical*2);

            // Scrolling stays off until ShowReadMoreContent enables it.
            _scroll.Disabled = true;

            _imageNode = NewsFeedSpriteReferenceNodeFactory.Create(_newsItemContainer);
            _newsItemContainer.AddChild(_imageNode);

            _btnReadMore.AcceptTouch = true;

            fontBuilder.Build(_txtReadMoreContent, DynamicFontType.ArialBold);
        }

        /// <summary>
        /// TermsClicked is raised only when the touch is an UpEvent, but every touch event on the
        /// button is passed to Capture.
        /// </summary>
        private void HandleTermsOfServiceClick(WidgetNode node, Monosyne.Events.AbstractTouchEvent e)
        {
            var upEvent = e as Monosyne.Events.UpEvent;

            if (upEvent != null)
            {
                TermsClicked();
            }

            e.Capture(node);
        }

        /// <summary>
        /// True only when the content is strictly taller than the viewport. This depends on
        /// ContentSize, which SetReadMoreContent sets, so it gives a stale answer if that method
        /// has not run for the current text.
        /// </summary>
        private bool IsScrollable { get { return _scroll.ViewportSize.Height < _scroll.ContentSize.Height; } }

        /// <summary>
        /// Passes every touch on the scroll area to Capture, whatever the event type.
        /// </summary>
        private void ScrollOnTouchEvent(WidgetNode node, Monosyne.Events.AbstractTouchEvent touch)
        {
            touch.Capture(node);   
        }

        #region INewsFeedReadMoreView Members
        public WidgetNode ReadMoreButton
        {
            get { return _btnReadMore; }
        }

        public WidgetNode LinkButton
        {
            get { return _btnLink; }
        }
        #endregion

        #region IDataView<NewsFeedImageInAppItemModel> Members
        /// <summary>
        /// Ignores tag and only forwards the model through ModelUpdated. Subclasses override this
        /// to read extra model data before calling it.
        /// </summary>
        public virtual void SetData(NewsFeedImageInAppItemModel model, int tag)
        {
            ModelUpdated(model);
        }
        #endregion

        #region IDisposable Overrides

        /// <summary>
        /// The touch handlers are removed before Disposing is raised and before the base class
        /// disposes the nodes.
        /// </summary>
        public override void Dispose()
        {
            _btnTermsOfService.TouchEvent -= HandleTermsOfServiceClick;
            _scroll.TouchEvent -= ScrollOnTouchEvent;
            Disposing();
            base.Dispose();
        }
        #endregion

        /// <summary>
        /// Scroll shadows are shown only when the content overflows. The offset is reset to zero
        /// each time, so the panel always opens at the top.
        /// </summary>
        public void ShowReadMoreContent()
        {
            ReadMoreSection_Show();
            if (IsScrollable)
            {
                ShadowsReadMore_ShowShadows();
            }
            _scroll.ContentOffset = Vector2D.Zero;
            _scroll.Disabled = false;
        }

        /// <summary>
        /// Shadows are hidden only in the overflow case, which mirrors the condition in
        /// ShowReadMoreContent.
        /// </summary>
        public void CloseReadMoreContent()
        {
            ReadMoreSection_Hide();
            if (IsScrollable)
            {
                ShadowsReadMore_HideShadows();
            }
            _scroll.Disabled = true;
        }

        /// <summary>
        /// Unlike CloseReadMoreContent, this resets the section to its default state and empties
        /// the shadows whether or not the content overflows.
        /// </summary>
        public void HideReadMoreContent()
        {
            ReadMoreSection_Default();
            ShadowsReadMore_EmptyShadows();
            _scroll.Disabled = true;
        }

        /// <summary>
        /// Returns the smaller of the layout's preferred height and its current bounds height. For
        /// example, a preferred height of 420 with bounds 300 high returns 300.
        /// </summary>
        public float ReadMoreContentHeight()
        {
            ElementInfo info;
            _layoutItem.LinearLayoutGroup.GetElementInfo(out info);
            return Math.Min(info.Height.PrefferedSize, _layoutItem.BoundingRect.Height);
        }

        /// <summary>
        /// Reads the Y position of the button placeholder node.
        /// </summary>
        public float ReadMoreButtonClosedPosition()
        {
            return _btnsRMPlace.TransformModel.PositionY;
        }

        public float ReadMorePosition
        {
            get { return _readMoreSection.TransformModel.PositionY; }
            set { _readMoreSection.TransformModel.PositionY = value; }
        }

        /// <summary>
        /// A size of exactly (0, 0) means "measure the text". Any other value, even (0, 50), is
        /// used as the text size unchanged. The method returns whichever size was used.
        /// </summary>
        public Size SetReadMoreContent(string readMoreText, string linkTitle, bool isLinkVisible, Size size)
        {
            var textSize = size;

            _txtReadMoreContent.TextRenderer.Text = readMoreText;

            if (textSize.Width == 0 && textSize.Height == 0)
            {
                _txtReadMoreContent.TextRenderer.GetDrawingSize(out textSize);
            }

            var btnSize = Size.Empty;

            // When the link is visible, the button's title is measured and the button is placed
            // directly below the text. Otherwise btnSize stays empty, so the button's touch area
            // and bounds collapse to zero size.
            if (isLinkVisible)
            {
                BtnLink_Up();
                _txtLink.TextRenderer.Text = linkTitle;
                _txtLink.TextRenderer.GetDrawingSize(out btnSize);
                _btnLink.TransformModel.Position = new Vector2D(0, textSize.Height);
            }
            else
            {
                BtnLink_Idle();
            }

            _btnLink.TouchableArea = new Rectangle(btnSize);
            _btnLink.BoundingRect = new Rectangle(btnSize);

            // Content height is the text height plus twice the button height. For example, text
            // 400 high and a button 30 high give 460.
            _scroll.ContentSize = new Size(textSize.Width, textSize.Height + btnSize.Height*2);

            // The touch height is the read-more height truncated to an int plus the button height.
            _scroll.TouchableArea.Height = (int)ReadMoreContentHeight() + btnSize.Height;

            return textSize;
        }
        #region INewsFeedItemPresenterView
        /// <summary>
        /// Show and Hide drive the outer read-more node, not the section that the ReadMoreContent
        /// methods switch.
        /// </summary>
        public void Show()
        {
            ReadMore_ShowReadMore();
        }

        public void Hide()
        {
            ReadMore_DefauldReadMore();
        }
        #endregion

        #region INewsFeedTimerView
        public void ShowTimer()
        {
            TimerContainer_ShowTimer();
        }

        public void HideTimer()
        {
            TimerContainer_EmptyTimer();
        }

        public void SetTimerText(TimeSpan timeToFinish)
        {
            // Formats the remaining ticks with the plural resolver built in the constructor, so
            // day words come from the plural_day_ nodes.
            var text = TimeFormatter.FormatTimeToEndExtendedHoursTextResolver(timeToFinish.Ticks, 48, _textResolver);
            _txtTimer.TextRenderer.Text = text;
        }
        #endregion

        #region INewsFeedImageContentView
        /// <summary>
        /// Clearing the reference leaves the image node in place but with no sprite sheet.
        /// </summary>
        public void CleanImage()
        {
            _imageNode.SpriteFrameSheetReference = null;
        }

        public void SetImage(SpriteFrameSheet spriteFrameSheet)
        {
            _imageNode.SpriteFrameSheetReference = spriteFrameSheet;
        }
        #endregion

        #region INewsFeedTermsView
        public void ShowTerms()
        {
            BtnTermsOfService_Up();
        }

        public void HideTerms()
        {
            BtnTermsOfService_Idle();
        }
        #endregion

        #region Generated By Script
        #region TimerContainer
        /// <summary>
        /// Each generated method posts one fixed event name to one node's state machine. The names
        /// must match the events defined in the scene's state machine.
        /// </summary>
        public void TimerContainer_EmptyTimer()
        {
            _timerContainer.PostStateMachineEvent("emptyTimer");
        }

        public void TimerContainer_ShowTimer()
        {
            _timerContainer.PostStateMachineEvent("showTimer");
        }
        #endregion

        #region BtnTermsOfService
        public void BtnTermsOfService_NoSoundHover()
        {
            _btnTermsOfService.PostStateMachineEvent("noSoundHover");
        }

        public void BtnTermsOfService_YesSoundHover()
        {
            _btnTermsOfService.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnTermsOfService_Up()
        {
            _btnTermsOfService.PostStateMachineEvent("up");
        }

        public void BtnTermsOfService_Idle()
        {
            _btnTermsOfService.PostStateMachineEvent("idle");
        }
        #endregion

        #region ReadMore
        public void ReadMore_DefauldReadMore()
        {
            _readMore.PostStateMachineEvent("defauldReadMore");
        }

        public void ReadMore_ShowReadMore()
        {
            _readMore.PostStateMachineEvent("showReadMore");
        }
        #endregion

        #region ReadMoreSection
        public void ReadMoreSection_Default()
        {
            _readMoreSection.PostStateMachineEvent("default");
        }

        public void ReadMoreSection_Show()
        {
            _readMoreSection.PostStateMachineEvent("show");
        }

        public void ReadMoreSection_Hide()
        {
            _readMoreSection.PostStateMachineEvent("hide");
        }
        #endregion

        #region BtnLink
        public void BtnLink_NoSoundHover()
        {
            _btnLink.PostStateMachineEvent("noSoundHover");
        }

        public void BtnLink_YesSoundHover()
        {
            _btnLink.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnLink_Up()
        {
            _btnLink.PostStateMachineEvent("up");
        }

        public void BtnLink_Idle()
        {
            _btnLink.PostStateMachineEvent("idle");
        }
        #endregion

        #region ShadowsReadMore
        public void ShadowsReadMore_EmptyShadows()
        {
            _shadowsReadMore.PostStateMachineEvent("emptyShadows");
        }

        public void ShadowsReadMore_ShowShadows()
        {
            _shadowsReadMore.PostStateMachineEvent("showShadows");
        }

        public void ShadowsReadMore_HideShadows()
        {
            _shadowsReadMore.PostStateMachineEvent("hideShadows");
        }
        #endregion

        #region BtnReadMore
        public void BtnReadMore_UpReadMore()
        {
            _btnReadMore.PostStateMachineEvent("upReadMore");
        }

        public void BtnReadMore_DownReadMore()
        {
            _btnReadMore.PostStateMachineEvent("downReadMore");
        }

        public void BtnReadMore_DownShowLess()
        {
            _btnReadMore.PostStateMachineEvent("downShowLess");
        }
        #endregion
        #endregion

        #region InitialezeComponents
        /// <summary>
        /// Lookups follow the scene hierarchy, and each search starts from a node found earlier, so
        /// a later line cannot move above the line that finds its parent. The base method runs only
        /// after every field is assigned.
        /// </summary>
        protected override void InitializeComponents()
        {
            _newsItems = _sceneObject.FindById<WidgetNode>("NewsItems");
            _newsItemContainer = _newsItems.FindById<ControlNode>("newsItemContainer");
            _timerContainer = _newsItems.FindById<ControlNode>("timerContainer");
            _btnTermsOfService = _newsItems.FindById<ButtonNode>("btnTermsOfService");
            _readMore = _newsItems.FindById<ControlNode>("readMore");
            _txtTimer = _timerContainer.FindById<BitmapTextNode>("txtTimer");
            _plural_day_loc = _timerContainer.FindById<ContainerNode>("plural_day_loc");
            _txtTerms_loc = _btnTermsOfService.FindById<ContainerNode>("txtTerms_loc");
            _readMoreSection = _readMore.FindById<ControlNode>("readMoreSection");
            _shadowsReadMore = _readMore.FindById<ControlNode>("shadowsReadMore");
            _btnReadMore = _readMore.FindById<WidgetNode>("btnReadMore");
            _btnsRMPlace = _readMore.FindById<ContainerNode>("btnsRMPlace");
            _plural_day_zero = _plural_day_loc.FindById<BitmapTextNode>("plural_day_zero");
            _plural_day_one = _plural_day_loc.FindById<BitmapTextNode>("plural_day_one");
            _plural_day_two = _plural_day_loc.FindById<BitmapTextNode>("plural_day_two");
            _plural_day_few = _plural_day_loc.FindById<BitmapTextNode>("plural_day_few");
            _plural_day_many = _plural_day_loc.FindById<BitmapTextNode>("plural_day_many");
            _plural_day_other = _plural_day_loc.FindById<BitmapTextNode>("plural_day_other");
            _txtTerms = _txtTerms_loc.FindById<BitmapTextNode>("txtTerms");
            _layoutItem = _readMoreSection.FindById<LinearLayoutGroupNode>("layoutItem");
            _layoutReadMore = _layoutItem.FindById<LinearLayoutGroupNode>("layoutReadMore");
            _btnLink = _layoutReadMore.FindById<ButtonNode>("btnLink");
            _txtReadMoreContent = _layoutReadMore.FindById<MultilineBitmapTextNode>("txtReadMoreContent");
            _txtLink = _btnLink.FindById<BitmapTextNode>("txtLink");
            base.InitializeComponents();
        }
        #endregion

        #region Components
        /// <summary>
        /// Assigned in InitializeComponents and used from the constructor on.
        /// </summary>
        public WidgetNode _newsItems;
        public ControlNode _newsItemContainer;
        public ControlNode _timerContainer;
        public ButtonNode _btnTermsOfService;
        public ControlNode _readMore;
        public BitmapTextNode _txtTimer;
        public ContainerNode _plural_day_loc;
        public ContainerNode _txtTerms_loc;
        public ControlNode _readMoreSection;
        public ControlNode _shadowsReadMore;
        public WidgetNode _btnReadMore;
        public ContainerNode _btnsRMPlace;
        public BitmapTextNode _plural_day_zero;
        public BitmapTextNode _plural_day_one;
        public BitmapTextNode _plural_day_two;
        public BitmapTextNode _plural_day_few;
        public BitmapTextNode _plural_day_many;
        public BitmapTextNode _plural_day_other;
        public BitmapTextNode _txtTerms;
        public LinearLayoutGroupNode _layoutItem;
        public LinearLayoutGroupNode _layoutReadMore;
        public ButtonNode _btnLink;
        public MultilineBitmapTextNode _txtReadMoreContent;
        public BitmapTextNode _txtLink;
        #endregion
    }
}
