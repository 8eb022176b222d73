/*
 * Binds one bonus-challenge entry of a scrolling list to the scene named in its scene resource.
 * InitializeComponents looks up each named node under the bonusItem root. The constructor then
 * sizes the item from that root, attaches two web image nodes and relays collect-button clicks to
 * ButtonClicked. Callers push texts, logo URLs and button states through the setters, and the
 * collect button's look is driven by posting named events to its state machine. A SKU icon handed
 * in through AddSku shares the skuItemIcon holder with a web image, and SetSkuItemLogo decides
 * which of the two is visible.
 */
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Renderers;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Sprite;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.View;
using BRITEVEX.Wall.Model.Challenge;
using System;
namespace BRITEVEX.Wall.Challenge.UI
{
    [SceneResource("Wall/MainVer2/sceneChallengeBonusItem.object", ScreenConstructor.NoCache, SceneVersion.V3)]
    public class WallChallengeBonusMessageItem : ScrollItemNode, IWallChallengeBonusMessageItem, IWallChallengeMessageItem, BRITEVEX.Presenters.Presenter.IPresenterView, IDisposable, ISkuOwner
    {
        /// <summary>
        /// Both events start with an empty handler, so Dispose and the click lambda can raise them
        /// without a null check even when nobody has subscribed.
        /// </summary>
        public event Action Disposing = delegate
        {
        };

        public event Action ButtonClicked = () =>
        {
        };

        /// <summary>
        /// Created in the constructor as a child of _challengeIconHolder; SetChallengeLogoUrl sets
        /// its Url.
        /// </summary>
        private readonly WebImageNode _challengeLogoImageNode;
        /// <summary>
        /// Web image placed in _skuItemIcon; it is used when the model supplies a SKU icon URL.
        /// </summary>
        private readonly WebImageNode _skuItemIconImageNode;
        private readonly IPluralTextResolver _timerTextResolver;
        /// <summary>
        /// Set only by AddSku, and SetSkuItemLogo reads it in both branches, so AddSku must be
        /// called before SetSkuItemLogo.
        /// </summary>
        private ISkuIcon _skuIcon;
        
    /// <summary>
    /// Scene nodes that InitializeComponents fills by id from the scene resource; each id must
    /// match the scene file exactly.
    /// </summary>
    public ControlNode _bonusItem;
		public ControlNode _challengeIconHolder;
		public LayeredBitmap2TextNode _challengeNameLineOne;
		public LayeredBitmap2TextNode _challengeNameLineTwo;
		public ControlNode _bonusAmount;
		public ControlNode _description;
		public BitmapTextNode _headLineTxt;
		public ControlNode _skuItemIcon;
		public ButtonNode _collectBtn;
		public ControlNode _timerToExpire;
		public BitmapTextNode _skuItemAmountTxt;
		public BitmapTextNode _subtitleTxt;
		public BitmapTextNode _nameDoBtnTxt;
		public BitmapTextNode _txtExpired;
		public BitmapTextNode _txtCollected;
		public BitmapTextNode _timerTxt;
		public ControlNode _bonusAmounttexts;
		public ControlNode _descriptiontexts;
		public ControlNode _timerToExpiretexts;
		/// <summary>
		/// Plural-category variants (zero, one, two, few, many, other) of the bonus amount text,
		/// read back through the matching properties below.
		/// </summary>
		public BitmapTextNode _skuItemAmountTxt_daysCollected_one;
		public BitmapTextNode _skuItemAmountTxt_daysCollected_other;
		public BitmapTextNode _skuItemAmountTxt_daysCollected_many;
		public BitmapTextNode _skuItemAmountTxt_daysCollected_few;
		public BitmapTextNode _skuItemAmountTxt_daysCollected_two;
		public BitmapTextNode _skuItemAmountTxt_daysCollected_zero;
		public BitmapTextNode _subtitleTxt_bonusCollected;
		public BitmapTextNode _subtitleTxt_oops;
		/// <summary>
		/// Plural-category variants of the day text under the timer group.
		/// </summary>
		public BitmapTextNode _plural_day_zero;
		public BitmapTextNode _plural_day_one;
		public BitmapTextNode _plural_day_two;
		public BitmapTextNode _plural_day_few;
		public BitmapTextNode _plural_day_many;
		public BitmapTextNode _plural_day_other;

        /// <summary>
        /// The body reads _bonusItem, _challengeIconHolder, _skuItemIcon and _collectBtn, so
        /// InitializeComponents must already have set them before this body runs.
        /// </summary>
        public WallChallengeBonusMessageItem(AbstractNode node, IHierarchicContentManager contentManager, IWebImageLoader webImageLoader, IPluralTextResolver timerTextResolver) : base(node, contentManager)
        {
            _timerTextResolver = timerTextResolver;

            // The size is taken once, from the root node's bounds at construction; later changes
            // to bonusItem's bounds do not update ViewItemSize.
            ViewItemSize = new Size(_bonusItem.BoundingRect.Width, _bonusItem.BoundingRect.Height);
            
            _challengeLogoImageNode = new WebImageNode(_challengeIconHolder.Game, webImageLoader, true);
            _challengeIconHolder.AddChild(_challengeLogoImageNode);

            _skuItemIconImageNode = new WebImageNode(_skuItemIcon.Game, webImageLoader, true);
            _skuItemIcon.AddChild(_skuItemIconImageNode);

            // The lambda reads ButtonClicked at click time, so subscribers added after
            // construction are still called.
            _collectBtn.Clicked += () =>
            {
                ButtonClicked();
            };
        }

        public void SetSkuItemAmountText(string amountText)
        {
            _skuItemAmountTxt.TextLineRenderer.Text = amountText;
        }

        public void SetHeadlineText(string headlineText)
        {
            _headLineTxt.TextLineRenderer.Text = headlineText;
        }

        /// <summary>
        /// Resets the colour to white each time, which undoes a red colour left by SetFailedText;
        /// whichever of the two runs last decides both text and colour.
        /// </summary>
        public void SetSubtitleText(string subtitleText)
        {
            _subtitleTxt.TransformModel.Color = Color.White;
            _subtitleTxt.TextLineRenderer.Text = subtitleText;
        }

		/// <summary>
		/// Uses the same subtitle node as SetSubtitleText; only the colour differs.
		/// </summary>
		public void SetFailedText(string failedText)
		{
			_subtitleTxt.TransformModel.Color = Color.Red;
			_subtitleTxt.TextLineRenderer.Text = failedText;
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
        /// This method and the two ShowButtonState methods below map interface calls onto posting
        /// the matching state machine event.
        /// </summary>
        public void ShowButtonStateCollected()
        {
            CollectBtn_Collected();
        }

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

        public void ShowButtonStateExpired()
        {
            CollectBtn_Expired();
        }

        public void ShowButtonStateUp()
        {
            CollectBtn_Up();
        }

        /// <summary>
        /// Write-only: true clears the button's Disabled flag and false sets it.
        /// </summary>
        public bool EnableButton
        {
            set
            {
                _collectBtn.Disabled = !value;
            }
        }

        /// <summary>
        /// Hides the whole timer group, including the plural text nodes under it.
        /// </summary>
        public void HideTimer()
        {
            _timerToExpire.Hidden = true;
        }

        public void ShowTimer()
        {
            _timerToExpire.Hidden = false;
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
        /// A null or empty SkuIconUrl clears the web image's sprite sheet, so no earlier picture
        /// stays visible, and shows the SKU icon set to model.SkuUnit. Any other URL hides the SKU
        /// icon and loads the URL into the web image. For example, SkuIconUrl "" leaves the SKU
        /// icon showing, and a non-empty URL shows only the web image.
        /// </summary>
        public void SetSkuItemLogo(WallChallengeBonusMessageModel model)
        {
            if (string.IsNullOrEmpty(model.SkuIconUrl))
            {
                _skuItemIconImageNode.SetSpriteFrameSheetReference((SpriteFrameSheet)null);
                _skuIcon.Icon.Hidden = false;
                _skuIcon.SetModel(model.SkuUnit);
            }
            else
            {
                _skuIcon.Icon.Hidden = true;
                _skuItemIconImageNode.Url = model.SkuIconUrl;
            }
        }

        /// <summary>
        /// Disposing is raised before base.Dispose, so handlers run before the base teardown.
        /// </summary>
        public override void Dispose()
        {
            Disposing();

            base.Dispose();
        }

        /// <summary>
        /// Set once, in the constructor.
        /// </summary>
        public Size ViewItemSize
        {
            get;
            private set;
        }

        /// <summary>
        /// This item always reports true.
        /// </summary>
        public bool IsSupportText
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Adds the icon's node to the same holder as _skuItemIconImageNode, so the two overlap,
        /// and SetSkuItemLogo hides one of them.
        /// </summary>
        public void AddSku(ISkuIcon skuIcon)
        {
            _skuIcon = skuIcon;
            _skuItemIcon.AddChild(_skuIcon.Icon);
        }

        /// <summary>
        /// Generic text is routed to the bonus amount text node.
        /// </summary>
        public void SetText(string description)
        {
            SetSkuItemAmountText(description);
        }

        /// <summary>
        /// The event names "up", "expired" and "collected" must match the states defined for the
        /// button in the scene.
        /// </summary>
        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }

        public void CollectBtn_Expired()
        {
            _collectBtn.PostStateMachineEvent("expired");
        }

        public void CollectBtn_Collected()
        {
            _collectBtn.PostStateMachineEvent("collected");
        }

        /// <summary>
        /// Nested lookups search a parent found earlier, so the order of these steps matters. Three
        /// different parents each have a child with the id "texts", and scoping each search to its
        /// parent keeps them apart. base.InitializeComponents runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _bonusItem = this._sceneObject.FindById<ControlNode>("bonusItem");
			_challengeIconHolder = _bonusItem.FindById<ControlNode>("challengeIconHolder");
			_challengeNameLineOne = _bonusItem.FindById<LayeredBitmap2TextNode>("challengeNameLineOne");
			_challengeNameLineTwo = _bonusItem.FindById<LayeredBitmap2TextNode>("challengeNameLineTwo");
			_bonusAmount = _bonusItem.FindById<ControlNode>("bonusAmount");
			_description = _bonusItem.FindById<ControlNode>("description");
			_headLineTxt = _bonusItem.FindById<BitmapTextNode>("headLineTxt");
			_skuItemIcon = _bonusItem.FindById<ControlNode>("skuItemIcon");
			_collectBtn = _bonusItem.FindById<ButtonNode>("collectBtn");
			_timerToExpire = _bonusItem.FindById<ControlNode>("timerToExpire");
			_skuItemAmountTxt = _bonusAmount.FindById<BitmapTextNode>("skuItemAmountTxt");
			_subtitleTxt = _description.FindById<BitmapTextNode>("subtitleTxt");
			_nameDoBtnTxt = _collectBtn.FindById<BitmapTextNode>("nameDoBtnTxt");
			_txtExpired = _collectBtn.FindById<BitmapTextNode>("txtExpired");
			_txtCollected = _collectBtn.FindById<BitmapTextNode>("txtCollected");
			_timerTxt = _timerToExpire.FindById<BitmapTextNode>("timerTxt");
			_bonusAmounttexts = _bonusAmount.FindById<ControlNode>("texts");
			_descriptiontexts = _description.FindById<ControlNode>("texts");
			_timerToExpiretexts = _timerToExpire.FindById<ControlNode>("texts");
			_skuItemAmountTxt_daysCollected_one = _bonusAmounttexts.FindById<BitmapTextNode>("skuItemAmountTxt_daysCollected_one");
			_skuItemAmountTxt_daysCollected_other = _bonusAmounttexts.FindById<BitmapTextNode>("skuItemAmountTxt_daysCollected_other");
			_skuItemAmountTxt_daysCollected_many = _bonusAmounttexts.FindById<BitmapTextNode>("skuItemAmountTxt_daysCollected_many");
			_skuItemAmountTxt_daysCollected_few = _bonusAmounttexts.FindById<BitmapTextNode>("skuItemAmountTxt_daysCollected_few");
			_skuItemAmountTxt_daysCollected_two = _bonusAmounttexts.FindById<BitmapTextNode>("skuItemAmountTxt_daysCollected_two");
			_skuItemAmountTxt_daysCollected_zero = _bonusAmounttexts.FindById<BitmapTextNode>("skuItemAmountTxt_daysCollected_zero");
			_subtitleTxt_bonusCollected = _descriptiontexts.FindById<BitmapTextNode>("subtitleTxt_bonusCollected");
			_subtitleTxt_oops = _descriptiontexts.FindById<BitmapTextNode>("subtitleTxt_oops");
			_plural_day_zero = _timerToExpiretexts.FindById<BitmapTextNode>("plural_day_zero");
			_plural_day_one = _timerToExpiretexts.FindById<BitmapTextNode>("plural_day_one");
			_plural_day_two = _timerToExpiretexts.FindById<BitmapTextNode>("plural_day_two");
			_plural_day_few = _timerToExpiretexts.FindById<BitmapTextNode>("plural_day_few");
			_plural_day_many = _timerToExpiretexts.FindById<BitmapTextNode>("plural_day_many");
			_plural_day_other = _timerToExpiretexts.FindById<BitmapTextNode>("plural_day_other");
            base.InitializeComponents();
        }

        /// <summary>
        /// Each of these properties reads the node's visual text anew on every call, so it reflects
        /// the node's current text.
        /// </summary>
        public string SkuItemAmountTxtDaysCollectedOneText
        {
            get
            {
                return this._skuItemAmountTxt_daysCollected_one.GetVisualText();
            }
        }

        public string SkuItemAmountTxtDaysCollectedOtherText
        {
            get
            {
                return this._skuItemAmountTxt_daysCollected_other.GetVisualText();
            }
        }

        public string SkuItemAmountTxtDaysCollectedManyText
        {
            get
            {
                return this._skuItemAmountTxt_daysCollected_many.GetVisualText();
            }
        }

        public string SkuItemAmountTxtDaysCollectedFewText
        {
            get
            {
                return this._skuItemAmountTxt_daysCollected_few.GetVisualText();
            }
        }

        public string SkuItemAmountTxtDaysCollectedTwoText
        {
            get
            {
                return this._skuItemAmountTxt_daysCollected_two.GetVisualText();
            }
        }

        public string SkuItemAmountTxtDaysCollectedZeroText
        {
            get
            {
                return this._skuItemAmountTxt_daysCollected_zero.GetVisualText();
            }
        }

        public string SubtitleTxtBonusCollectedText
        {
            get
            {
                return this._subtitleTxt_bonusCollected.GetVisualText();
            }
        }

        public string SubtitleTxtOopsText
        {
            get
            {
                return this._subtitleTxt_oops.GetVisualText();
            }
        }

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
