/*
 * Binds one wall bonus entry of a scroll list to its scene object. Node references are looked up
 * by id first. The constructor then sizes the item, forwards the collect button click and each
 * game frame pulse as events, sets the default prize icon, attaches a web image node for the
 * background and prepares the plural day text resolver from the timer node. Callers fill the texts
 * and switch visual states through methods that post state machine events to the icon and button
 * nodes. Dispose detaches from the frame pulse before raising Disposing and tearing down the base
 * node.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Localization.API.PluralText;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Wall.Main.UI
{
    [SceneResource("Wall/MainVer2/sceneBonusItem.object", defaultStyleSuffix: SceneVersionCustomStyle.V2)]
    public class WallBonusMessageItem : ScrollItemNode, IWallBonusMessageItem, IPresenterView
    {
        /// <summary>
        /// The placeholder takes the plural form name; the matching nodes under the timer,
        /// plural_day_zero through plural_day_other, are looked up in InitializeComponents.
        /// </summary>
        private const string PluralDayTemplate = "plural_day_{0}";
        private readonly WebImageCachedNode _backgroundImageNode;
        private readonly IPluralTextResolver _textresolver;
        /// <summary>
        /// Holds the value that InitFromArt returned in the constructor.
        /// </summary>
        public IPluralTextResolver TimerTextResolver => _textresolver;

        public ControlNode _bonusItem;
        public ControlNode _bonusBackgroundHolder;
        public BitmapTextNode _prizeAmountTxt;
        public BitmapTextNode _descriptionTxt;
        public BitmapTextNode _bonusTriggerTxt;
        public ControlNode _prizeIcon;
        public ButtonNode _collectBtn;
        public ControlNode _timerToExpire;
        public BitmapTextNode _txtCollect;
        public BitmapTextNode _txtExpired;
        public BitmapTextNode _txtCollected;
        public ControlNode _texts;
        public BitmapTextNode _timerTxt;
        public BitmapTextNode _plural_day_zero;
        public BitmapTextNode _plural_day_one;
        public BitmapTextNode _plural_day_two;
        public BitmapTextNode _plural_day_few;
        public BitmapTextNode _plural_day_many;
        public BitmapTextNode _plural_day_other;

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event Action Disposing = delegate { };
        public event Action<float> FramePulsate = delegate { };
        public event Action CollectButtonClicked = () => { };

        public WallBonusMessageItem(Monosyne.Scene.V3.AbstractNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader, IPluralTextResolver textresolver) : base(node, contentManager)
        {
            // The constructor body uses _bonusItem, _collectBtn, _bonusBackgroundHolder and
            // _timerToExpire, so InitializeComponents must already have filled them. The size is
            // captured once here, and later layout changes to the item are not reflected.
            ViewItemSize = new Size(_bonusItem.BoundingRect.Width, _bonusItem.BoundingRect.Height);

            _sceneObject.Game.FramePulse.FramePulsate += OnFramePulsate;

            // The lambda reads the event when the click happens, so handlers attached after
            // construction still receive the click.
            _collectBtn.Clicked += () => CollectButtonClicked();

            PrizeIcon_Default();

            _backgroundImageNode = new WebImageCachedNode(_bonusBackgroundHolder.Game, webImageLoader, true);
            _bonusBackgroundHolder.AddChild(_backgroundImageNode);
            // This needs _timerToExpire, whose child text nodes supply the plural day forms for
            // this template.
            _textresolver = textresolver.InitFromArt(_timerToExpire, PluralDayTemplate);
        }

        private void OnFramePulsate(float frameTime) => FramePulsate(frameTime);

        public Size ViewItemSize { get; }

        public void ShowDefaultIcon()
        {
            PrizeIcon_Default();
        }

        public void ShowCoinsIcon()
        {
            PrizeIcon_Coins();
        }

        public void SetBonusMessage(string bonusMessage)
        {
            _bonusTriggerTxt.TextRenderer.Text = bonusMessage;
        }

        public void SetDescription(string bonusDescription)
        {
            // The colour is set on every call, so a description shown after SetFailedDescription
            // turns back from red to white.
            _descriptionTxt.TransformModel.Color = Color.White;
            _descriptionTxt.TextRenderer.Text = bonusDescription;
        }

        public void SetFailedDescription(string bonusDescription)
        {
            _descriptionTxt.TransformModel.Color = Color.Red;
            _descriptionTxt.TextRenderer.Text = bonusDescription;
        }

        public void SetTimerText(string timer)
        {
            _timerTxt.TextRenderer.Text = timer;
        }

        public void SetPrizeAmount(double amount)
        {
            _prizeAmountTxt.TextLineRenderer.Text = amount.ToCommaSeparatedString();
        }

        /// <summary>
        /// Hides the countdown and switches the button to its expired look; ResetItem reverses both
        /// and also re-enables the button.
        /// </summary>
        public void ExpireTimer()
        {
            _timerToExpire.Hidden = true;
            CollectBtn_Expired();
        }

        public void ResetItem()
        {
            _timerToExpire.Hidden = false;
            _collectBtn.Disabled = false;
            CollectBtn_Up();
        }

        public bool EnableCollectButton
        {
            // Write-only: true clears Disabled, false sets it.
            set => _collectBtn.Disabled = !value;
        }

        /// <summary>
        /// Leaves Disabled as it is; only the button look and the timer visibility change.
        /// </summary>
        public void SetCollectedState()
        {
            CollectBtn_Collected();
            _timerToExpire.Hidden = true;
        }

        public void SetBackgroundUrl(string url)
        {
            // Starts an asynchronous load into the child node created in the constructor; the
            // second argument is a fixed tag string.
            _backgroundImageNode.LoadAsync(url, "WallBonusMessageItem");
        }

        public override void Dispose()
        {
            // Unsubscribing first stops frame pulses from reaching the item during teardown.
            // Disposing is raised before base.Dispose, so listeners still see live nodes.
            _sceneObject.Game.FramePulse.FramePulsate -= OnFramePulsate;
            Disposing();
            base.Dispose();
        }

        /// <summary>
        /// Each property reads the text currently shown by one plural form node, so the values come
        /// from the scene art rather than from code.
        /// </summary>
        public string PluralDayZeroText => _plural_day_zero.GetVisualText();
        public string PluralDayOneText => _plural_day_one.GetVisualText();
        public string PluralDayTwoText => _plural_day_two.GetVisualText();
        public string PluralDayFewText => _plural_day_few.GetVisualText();
        public string PluralDayManyText => _plural_day_many.GetVisualText();
        public string PluralDayOtherText => _plural_day_other.GetVisualText();

        public void PrizeIcon_Default()
        {
            _prizeIcon.PostStateMachineEvent("default");
        }

        public void PrizeIcon_Coins()
        {
            _prizeIcon.PostStateMachineEvent("coins");
        }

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

        protected override void InitializeComponents()
        {
            // Lookups go parent first: button texts are searched under _collectBtn, and the timer
            // and plural nodes under _timerToExpire and _texts. Reordering these lines would
            // search a parent that is still null.
            _bonusItem = _sceneObject.FindById<ControlNode>("bonusItem");
            _bonusBackgroundHolder = _bonusItem.FindById<ControlNode>("bonusBackgroundHolder");
            _prizeAmountTxt = _bonusItem.FindById<BitmapTextNode>("prizeAmountTxt");
            _descriptionTxt = _bonusItem.FindById<BitmapTextNode>("descriptionTxt");
            _bonusTriggerTxt = _bonusItem.FindById<BitmapTextNode>("bonusTriggerTxt");
            _prizeIcon = _bonusItem.FindById<ControlNode>("prizeIcon");
            _collectBtn = _bonusItem.FindById<ButtonNode>("collectBtn");
            _timerToExpire = _bonusItem.FindById<ControlNode>("timerToExpire");
            _txtCollect = _collectBtn.FindById<BitmapTextNode>("txtCollect");
            _txtExpired = _collectBtn.FindById<BitmapTextNode>("txtExpired");
            _txtCollected = _collectBtn.FindById<BitmapTextNode>("txtCollected");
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
    }
}
