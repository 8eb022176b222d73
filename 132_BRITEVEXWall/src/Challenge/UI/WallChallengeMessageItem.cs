/*
 * Binds one regular challenge entry of the scrolling list to its scene. InitializeComponents finds
 * the nodes under the challengeItem root. The constructor then sizes the item from that root, adds
 * a web image for the challenge logo and relays doBtn clicks to ButtonClicked. Callers set the
 * headline, subtitle, button and timer texts, hide or show the timer, and post "up" or "expired"
 * events to the button's state machine. Unlike the bonus item, it has no SKU icon, no amount text
 * and no collected state, and it never changes the subtitle colour.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Localization.API.PluralText;
using System;
namespace BRITEVEX.Wall.Challenge.UI
{
    [SceneResource("Wall/MainVer2/sceneChallengeItem.object", ScreenConstructor.NoCache, SceneVersion.V3)]
    public class WallChallengeMessageItem : ScrollItemNode, IWallChallengeMessageItem, BRITEVEX.Presenters.Presenter.IPresenterView, IDisposable
    {

        public IPluralTextResolver TimerTextResolver
        {
            get
            {
                return _timerTextResolver;
            }
        }

        public ControlNode TimerToExpire
        {
            get
            {
                return _timerToExpire;
            }
        }

        /// <summary>
        /// The empty initial handlers let Dispose and the click lambda raise these events without a
        /// null check.
        /// </summary>
        public event Action Disposing = () =>
        {
        };

        public event Action ButtonClicked = () =>
        {
        };

        private readonly WebImageNode _challengeLogoImageNode;
        private readonly IPluralTextResolver _timerTextResolver;
    /// <summary>
    /// Filled by InitializeComponents from ids in the scene resource.
    /// </summary>
    public ControlNode _challengeItem;
		public ControlNode _challengeIconHolder;
		public LayeredBitmap2TextNode _challengeNameLineOne;
		public LayeredBitmap2TextNode _challengeNameLineTwo;
		public BitmapTextNode _subtitleTxt;
		public BitmapTextNode _headLineTxt;
		public ButtonNode _doBtn;
		public ControlNode _timerToExpire;
		public BitmapTextNode _nameDoBtnTxt;
		public BitmapTextNode _txtExpired;
		public ControlNode _texts;
		public BitmapTextNode _timerTxt;
		/// <summary>
		/// Plural-category variants of the day text under the timer group, read back through the
		/// properties at the end.
		/// </summary>
		public BitmapTextNode _plural_day_zero;
		public BitmapTextNode _plural_day_one;
		public BitmapTextNode _plural_day_two;
		public BitmapTextNode _plural_day_few;
		public BitmapTextNode _plural_day_many;
		public BitmapTextNode _plural_day_other;

        /// <summary>
        /// Takes a concrete WebImageLoader. The body reads _challengeItem, _challengeIconHolder and
        /// _doBtn, so InitializeComponents must already have set them before it runs.
        /// </summary>
        public WallChallengeMessageItem(AbstractNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader, IPluralTextResolver timerTextResolver) : base(node, contentManager)
        {
            // The size is taken once from the root's bounds and is not updated later.
            ViewItemSize = new Size(_challengeItem.BoundingRect.Width, _challengeItem.BoundingRect.Height);
            _challengeLogoImageNode = new WebImageNode(_challengeIconHolder.Game, webImageLoader, true);
            _challengeIconHolder.AddChild(_challengeLogoImageNode);

            // ButtonClicked is read at click time, so handlers added after construction are still
            // called.
            _doBtn.Clicked += () => 
            {
                ButtonClicked();
            };

            // Stored last; nothing earlier in the body uses the resolver.
            _timerTextResolver = timerTextResolver;
        }

        public void SetHeadlineText(string headLineText)
        {
            _headLineTxt.TextLineRenderer.Text = headLineText;
        }

        public void SetSubtitleText(string subtitleText)
        {
            _subtitleTxt.TextLineRenderer.Text = subtitleText;
        }

        public void SetButtonNameText(string buttonNameText)
        {
            _nameDoBtnTxt.TextLineRenderer.Text = buttonNameText;
        }

        public void SetTimerText(string timerText)
        {
            _timerTxt.TextLineRenderer.Text = timerText;
        }

        /// <summary>
        /// Hides the whole timer group, including its plural text nodes.
        /// </summary>
        public void HideTimer()
        {
            _timerToExpire.Hidden = true;
        }

        public void ShowTimer()
        {
            _timerToExpire.Hidden = false;
        }

        public void ShowButtonStateExpired()
        {
            DoBtn_Expired();
        }

        public void ShowButtonStateUp()
        {
            DoBtn_Up();
        }

        /// <summary>
        /// Write-only: true clears Disabled and false sets it.
        /// </summary>
        public bool EnableButton
        {
            set
            {
                _doBtn.Disabled = !value;
            }
        }

        public void SetChallengeIconTextOne(string text)
        {
            _challengeNameLineOne.TextLineRenderer.Text = text;
        }

        public void SetChallengeIconTextTwo(string text)
        {
            _challengeNameLineTwo.TextLineRenderer.Text = text;
        }

        public void SetChallengeLogoUrl(string url)
        {
            _challengeLogoImageNode.Url = url;
        }

        /// <summary>
        /// Handlers of Disposing run before base.Dispose.
        /// </summary>
        public override void Dispose()
        {
            Disposing();

            base.Dispose();
        }

        public Size ViewItemSize
        {
            get;
            private set;
        }

        /// <summary>
        /// The event names must match the states defined for doBtn in the scene.
        /// </summary>
        public void DoBtn_Up()
        {
            _doBtn.PostStateMachineEvent("up");
        }

        public void DoBtn_Expired()
        {
            _doBtn.PostStateMachineEvent("expired");
        }

        /// <summary>
        /// This scene uses the ids "SubtitleTxt" and "HeadLineTxt" with capital letters, unlike the
        /// bonus item's scene, and each id must match exactly. _texts must be found under
        /// _timerToExpire before the plural nodes are looked up inside it.
        /// </summary>
        protected override void InitializeComponents()
        {
            _challengeItem = this._sceneObject.FindById<ControlNode>("challengeItem");
			_challengeIconHolder = _challengeItem.FindById<ControlNode>("challengeIconHolder");
			_challengeNameLineOne = _challengeItem.FindById<LayeredBitmap2TextNode>("challengeNameLineOne");
			_challengeNameLineTwo = _challengeItem.FindById<LayeredBitmap2TextNode>("challengeNameLineTwo");
			_subtitleTxt = _challengeItem.FindById<BitmapTextNode>("SubtitleTxt");
			_headLineTxt = _challengeItem.FindById<BitmapTextNode>("HeadLineTxt");
			_doBtn = _challengeItem.FindById<ButtonNode>("doBtn");
			_timerToExpire = _challengeItem.FindById<ControlNode>("timerToExpire");
			_nameDoBtnTxt = _doBtn.FindById<BitmapTextNode>("nameDoBtnTxt");
			_txtExpired = _doBtn.FindById<BitmapTextNode>("txtExpired");
			_texts = _timerToExpire.FindById<ControlNode>("texts");
			_timerTxt = _timerToExpire.FindById<BitmapTextNode>("timerTxt");
			_plural_day_zero = _texts.FindById<BitmapTextNode>("plural_day_zero");
			_plural_day_one = _texts.FindById<BitmapTextNode>("plural_day_one");
			_plural_day_two = _texts.FindById<BitmapTextNode>("plural_day_two");
			_plural_day_few = _texts.FindById<BitmapTextNode>("plural_day_few");
			_plural_day_many = _texts.FindById<BitmapTextNode>("plural_day_many");
			_plural_day_other = _texts.FindById<BitmapTextNode>("plural_day_other");
            base.InitializeComponents();
        }

        /// <summary>
        /// Each property reads the node's current visual text on every call.
        /// </summary>
        public string PluralDayZeroText
        {
            get
            {
                return this._plural_day_zero.GetVisualText();
            }
        }

        public string PluralDayOneText
        {
            get
            {
                return this._plural_day_one.GetVisualText();
            }
        }

        public string PluralDayTwoText
        {
            get
            {
                return this._plural_day_two.GetVisualText();
            }
        }

        public string PluralDayFewText
        {
            get
            {
                return this._plural_day_few.GetVisualText();
            }
        }

        public string PluralDayManyText
        {
            get
            {
                return this._plural_day_many.GetVisualText();
            }
        }

        public string PluralDayOtherText
        {
            get
            {
                return this._plural_day_other.GetVisualText();
            }
        }
    }
}
