/*
 * Wraps the bank coins header scene. The balance text is written straight to the text renderer,
 * and visibility changes post state-machine events on the coins container.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.Dashes.Common.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bank.View.HeaderBalance
{
    [SceneResource("Dashes/BonusBank/sceneBankCoins.object")]
    public class DashBankHeaderBalanceView : DashesViewBase, IDashBankHeaderBalanceView, IPresenterView
    {
        public ControlNode _containerCoinsBank; // Path: ContainerCoinsBank
        public BitmapTextNode _prizeSafeBankTxt; // Path: ContainerCoinsBank/prizeSafeBankTxt

        public DashBankHeaderBalanceView(ContainerNode rootNode, Monosyne.Content.IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {

        }

        public void SetBalance(string balance)
        {
            _prizeSafeBankTxt.TextRenderer.Text = balance;
        }

        /// <summary>
        /// Hide and Show pair the Hidden flag with the "emptyBankCoins" or "idleBankCoins" event;
        /// ShowWithAnimation posts only "showBankCoins" and leaves Hidden as it is.
        /// </summary>
        public void Hide()
        {
            Hidden = true;
            ContainerCoinsBank_EmptyBankCoins();
        }
        public void Show()
        {
            Hidden = false;
            ContainerCoinsBank_IdleBankCoins();
        }
        public void ShowWithAnimation()
        {
            ContainerCoinsBank_ShowBankCoins();
        }

        public void ContainerCoinsBank_EmptyBankCoins()
        {
            _containerCoinsBank.PostStateMachineEvent("emptyBankCoins");
        }
        public void ContainerCoinsBank_ShowBankCoins()
        {
            _containerCoinsBank.PostStateMachineEvent("showBankCoins");
        }
        public void ContainerCoinsBank_IdleBankCoins()
        {
            _containerCoinsBank.PostStateMachineEvent("idleBankCoins");
        }

        protected override void InitializeComponents()
        {
            // The text node is searched inside the container, so the container lookup must come
            // first; base.InitializeComponents runs after both fields are set.
            _containerCoinsBank = _sceneObject.FindById<ControlNode>("containerCoinsBank");
            _prizeSafeBankTxt = _containerCoinsBank.FindById<BitmapTextNode>("prizeSafeBankTxt");
            base.InitializeComponents();
        }
    }
}
