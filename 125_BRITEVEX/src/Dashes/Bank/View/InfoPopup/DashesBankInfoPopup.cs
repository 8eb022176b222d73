/*
 * Runs the season safe info popup. It shows the coin cap and coins-per-point texts, and closes on
 * the close button, the back button or when its touch hook raises Canceled. OnShow attaches the
 * touch hook only after an 80 ms delay. Dispose sets a flag that stops that delayed step from
 * using a disposed hook. Four text nodes under Texts hold one, few, many and other wordings, which
 * the presenter reads through the CoinsPerPointTxt... properties to build plural forms.
 */
using System;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.Contracts.Common;
using BRITEVEX.Dashes.Common;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bank.View.InfoPopup
{
    [SceneResource("Dashes/BonusBank/sceneSeasonSafeInfoPopup.object")]
    public class DashesBankInfoPopup : DashesPopupBase, IDashesBankInfoPopup, IPresenterView
    {
        /// <summary>
        /// Milliseconds that OnShow waits (Task.Delay takes milliseconds) before attaching the
        /// touch hook.
        /// </summary>
        private const int IntroAnimationDuration = 80;
        /// <summary>
        /// Built in the constructor with the presenter's class name and disposed in Dispose.
        /// </summary>
        private readonly ITouchHook _touchHook;
        /// <summary>
        /// Lets the OnShow continuation, which runs after the delay, detect that the popup was
        /// disposed in the meantime.
        /// </summary>
        private bool _disposed;
        public ControlNode _containerSeasonSafePopup; // Path: ContainerSeasonSafePopup
        public WidgetNode _seasonSafeInfo; // Path: ContainerSeasonSafePopup/SeasonSafeInfo
        public ButtonNode _closeBtn; // Path: ContainerSeasonSafePopup/CloseBtn
        public BitmapTextNode _safeCapTxt; // Path: ContainerSeasonSafePopup/SeasonSafeInfo/safeCapTxt
        public BitmapTextNode _descriptionTxt_5; // Path: ContainerSeasonSafePopup/SeasonSafeInfo/DescriptionTxt_5
        public BitmapTextNode _descriptionTxt_4_1; // Path: ContainerSeasonSafePopup/SeasonSafeInfo/DescriptionTxt_4_1
        public ContainerNode _texts; // Path: ContainerSeasonSafePopup/SeasonSafeInfo/Texts
        public BitmapTextNode _coinsPerPointTxt; // Path: ContainerSeasonSafePopup/SeasonSafeInfo/coinsPerPointTxt
        public MultilineBitmapTextNode _descriptionTxt_line_3; // Path: ContainerSeasonSafePopup/SeasonSafeInfo/DescriptionTxt_line_3
        public MultilineBitmapTextNode _descriptionTxt_line_2; // Path: ContainerSeasonSafePopup/SeasonSafeInfo/DescriptionTxt_line_2
        public MultilineBitmapTextNode _descriptionTxt_line_1; // Path: ContainerSeasonSafePopup/SeasonSafeInfo/DescriptionTxt_line_1
        public BitmapTextNode _coinsPerPointTxt_Coins_Many; // Path: ContainerSeasonSafePopup/SeasonSafeInfo/Texts/coinsPerPointTxt_Coins_Many
        public BitmapTextNode _coinsPerPointTxt_Coins_Few; // Path: ContainerSeasonSafePopup/SeasonSafeInfo/Texts/coinsPerPointTxt_Coins_Few
        public BitmapTextNode _coinsPerPointTxt_Coins; // Path: ContainerSeasonSafePopup/SeasonSafeInfo/Texts/coinsPerPointTxt_Coins
        public BitmapTextNode _coinsPerPointTxt_Coin; // Path: ContainerSeasonSafePopup/SeasonSafeInfo/Texts/coinsPerPointTxt_Coin

        public DashesBankInfoPopup(ContainerNode node, Monosyne.Content.IHierarchicContentManager contentManager, ITouchHookBuilder touchHookBuilder) 
            : base(node, contentManager)
        {
            // The close button is handed to the base class's HandleCloseButton.
            HandleCloseButton(_closeBtn);
            _touchHook = touchHookBuilder.Build(nameof(DashesBankInfoPopupPresenter));
        }

        public override async void OnShow()
        {
            base.OnShow();
            // The check after the wait keeps OnShow from adding to or subscribing on a hook that
            // Dispose has already released.
            await Task.Delay(IntroAnimationDuration);
            if (_disposed)
                return;
            _touchHook.Add(_seasonSafeInfo);
            // Canceled from the touch hook closes the popup the same way the back button does.
            _touchHook.Canceled += ClosePopup;
        }

        protected override void Dispose(bool disposing)
        {
            // Set before the hook is disposed so a pending OnShow continuation sees it.
            _disposed = true;
            _touchHook.Canceled -= ClosePopup;
            _touchHook.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnBackButton()
        {
            ClosePopup();
        }

        public void SetCoinsCap(string coinsCap)
        {
            _safeCapTxt.TextRenderer.Text = coinsCap;
        }

        public void SetCoinsPerPoint(string coinsPerPoint)
        {
            _coinsPerPointTxt.TextRenderer.Text = coinsPerPoint;
        }

        /// <summary>
        /// Exposes the popup's container node through the interface.
        /// </summary>
        public AbstractNode Node => _containerSeasonSafePopup;

        public void ClosePopup()
        {
            // The close paths that reach here, back button and touch hook Canceled, all end with
            // DashesPopupResult.Close.
            DoClose(DashesPopupResult.Close);
        }

        public void CloseBtn_NoSoundHover()
        {
            _closeBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CloseBtn_YesSoundHover()
        {
            _closeBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CloseBtn_Up()
        {
            _closeBtn.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            // Children are looked up under _seasonSafeInfo and then under _texts, so those parents
            // must be resolved first; base.InitializeComponents runs last.
            _containerSeasonSafePopup = _sceneObject.FindById<ControlNode>("containerSeasonSafePopup");
            _seasonSafeInfo = _containerSeasonSafePopup.FindById<WidgetNode>("seasonSafeInfo");
            _closeBtn = _containerSeasonSafePopup.FindById<ButtonNode>("closeBtn");
            _safeCapTxt = _seasonSafeInfo.FindById<BitmapTextNode>("safeCapTxt");
            _descriptionTxt_5 = _seasonSafeInfo.FindById<BitmapTextNode>("descriptionTxt_5");
            _descriptionTxt_4_1 = _seasonSafeInfo.FindById<BitmapTextNode>("descriptionTxt_4_1");
            _texts = _seasonSafeInfo.FindById<ContainerNode>("texts");
            _coinsPerPointTxt = _seasonSafeInfo.FindById<BitmapTextNode>("coinsPerPointTxt");
            _descriptionTxt_line_3 = _seasonSafeInfo.FindById<MultilineBitmapTextNode>("descriptionTxt_line_3");
            _descriptionTxt_line_2 = _seasonSafeInfo.FindById<MultilineBitmapTextNode>("descriptionTxt_line_2");
            _descriptionTxt_line_1 = _seasonSafeInfo.FindById<MultilineBitmapTextNode>("descriptionTxt_line_1");

            _coinsPerPointTxt_Coins_Many = _texts.FindById<BitmapTextNode>("coinsPerPointTxt_Coins_Many");
            _coinsPerPointTxt_Coins_Few = _texts.FindById<BitmapTextNode>("coinsPerPointTxt_Coins_Few");
            _coinsPerPointTxt_Coins = _texts.FindById<BitmapTextNode>("coinsPerPointTxt_Coins");
            _coinsPerPointTxt_Coin = _texts.FindById<BitmapTextNode>("coinsPerPointTxt_Coin");
            base.InitializeComponents();
        }

        /// <summary>
        /// These four return the text currently shown on the per-form nodes; the presenter passes
        /// them to the plural storage as the many, few, other and one templates.
        /// </summary>
        public string CoinsPerPointTxtCoinsManyText => _coinsPerPointTxt_Coins_Many.GetVisualText();

        public string CoinsPerPointTxtCoinsFewText => _coinsPerPointTxt_Coins_Few.GetVisualText();

        public string CoinsPerPointTxtCoinsText => _coinsPerPointTxt_Coins.GetVisualText();

        public string CoinsPerPointTxtCoinText => _coinsPerPointTxt_Coin.GetVisualText();
    }
}
