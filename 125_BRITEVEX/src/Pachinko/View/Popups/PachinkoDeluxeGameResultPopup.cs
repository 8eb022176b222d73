/*
 * Drives the deluxe win popup scene. SetData writes the total coin reward into the prize text,
 * SetLogo picks a logo state from the board type, and SetSkuIcons lays out icons through the
 * shared base helper. Pressing Collect or the back button both raise the base CollectPressed
 * event. The click handler is attached in the constructor and detached in Dispose. Each public
 * WinDeluxePopup_, DeluxeLogo_ and BtnCollect_ method posts one named event to a node's state
 * machine.
 */
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Ext;
using SF.Common.UI;
using BRITEVEX.Pachinko.Service.Model;

namespace BRITEVEX.Pachinko.View.Popups
{
    [SceneResource("PachinkoWinPopups/sceneWinDeluxePopup@.object")]
    public class PachinkoDeluxeGameResultPopup : PachinkoGameResultPopupBase
    {
        /// <summary>
        /// These nulls are applied before the base constructor runs, so any later assignment,
        /// including one made during base construction, is kept.
        /// </summary>
        public ControlNode _winDeluxePopup = null;
        public ControlNode _deluxeLogo = null;
        public BitmapTextNode _txtYourTotalWin = null;
        public ContainerNode _prizeContainer = null;
        public BitmapTextNode _txtCongratulations = null;
        public ButtonNode _btnCollect = null;
        public ContainerNode _sKUsIconsPlace = null;
        public ContainerNode _containerAnimation = null;
        public BitmapTextNode _txtYourPrize = null;
        public BitmapTextNode _txtCollectBtn = null;

        public PachinkoDeluxeGameResultPopup(ContainerNode node, IHierarchicContentManager cm) : base(node, cm)
        {
            // Relies on _btnCollect already being assigned by the time this body runs; a null
            // field here would throw.
            _btnCollect.Clicked += DispatchCollectPressed;
        }

        protected override void OnBackButton()
        {
            DispatchCollectPressed();
        }

        public override void SetData(PachinkoGameModel model)
        {
            // Only the total reward is written, as comma-separated text; this method changes no
            // other text node.
            _txtYourPrize.TextLineRenderer.Text = model.TotalCoinsReward.ToCommaSeparatedString();
        }

        public override ContainerNode GetCoinsAnimationContainer => _containerAnimation;

        public override void SetSkuIcons(AbstractNode[] icons)
        {
            SetSkuIconsPositions(_sKUsIconsPlace, icons);
        }

        public override void SetLogo(string boardType)
        {
            // Exact, case-sensitive match: "pachinko-classic" selects the first logo state, and
            // every other value, including null, falls through to the V2 logo.
            if (boardType == "pachinko-classic")
            {
                DeluxeLogo_DeluxeBallinkoLogo();
                return;
            }

            DeluxeLogo_DeluxeBallinkoLogoV2();
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching the handler stops the button from raising CollectPressed after the popup
            // is disposed.
            _btnCollect.Clicked -= DispatchCollectPressed;
            base.Dispose(disposing);
        }

        public void WinDeluxePopup_ShowWinDeluxe()
        {
            _winDeluxePopup.PostStateMachineEvent("showWinDeluxe");
        }

        public void WinDeluxePopup_EmptyWinDeluxe()
        {
            _winDeluxePopup.PostStateMachineEvent("emptyWinDeluxe");
        }

        public void DeluxeLogo_DeluxeBallinkoLogo()
        {
            _deluxeLogo.PostStateMachineEvent("deluxeBallinkoLogo");
        }

        public void DeluxeLogo_DeluxeBallinkoLogoV2()
        {
            _deluxeLogo.PostStateMachineEvent("deluxeBallinkoLogoV2");
        }

        public void BtnCollect_NoSoundHover()
        {
            _btnCollect.PostStateMachineEvent("noSoundHover");
        }

        public void BtnCollect_YesSoundHover()
        {
            _btnCollect.PostStateMachineEvent("yesSoundHover");
        }

        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _winDeluxePopup = _sceneObject.FindById<ControlNode>("WinDeluxePopup");
            _deluxeLogo = _winDeluxePopup.FindById<ControlNode>("deluxeLogo");
            _txtYourTotalWin = _winDeluxePopup.FindById<BitmapTextNode>("txtYourTotalWin");
            _prizeContainer = _winDeluxePopup.FindById<ContainerNode>("prizeContainer");
            _txtCongratulations = _winDeluxePopup.FindById<BitmapTextNode>("txtCongratulations");
            _btnCollect = _winDeluxePopup.FindById<ButtonNode>("btnCollect");
            _sKUsIconsPlace = _winDeluxePopup.FindById<ContainerNode>("SKUsIconsPlace");
            _containerAnimation = _winDeluxePopup.FindById<ContainerNode>("containerAnimation");
            // These two searches are scoped to _prizeContainer and _btnCollect, so those fields
            // must be assigned first; moving these lines earlier would search a null node.
            _txtYourPrize = _prizeContainer.FindById<BitmapTextNode>("txtYourPrize");
            _txtCollectBtn = _btnCollect.FindById<BitmapTextNode>("txtCollectBtn");

            base.InitializeComponents();
        }
    }
}
