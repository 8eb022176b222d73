/*
 * Binds the purchase panel scene to the panel view interface. Each of the three panel states
 * (available, already purchased, just purchased) posts one event to the info-text container and
 * one to the reward-button container. A click on the reward button is raised as PurchaseClicked.
 * The other methods each post a single named event to the button or to one of two sound nodes.
 */
using System;
using Monosyne.Scene.V3;
using Monosyne.Content;
using Monosyne.Ext;
using BRITEVEX.Dashes.Common.View;
using SF.Common.UI;
using ContentSystem.Scenes;


namespace BRITEVEX.Dashes.Bar.View.PurchasePanel
{
    /// <summary>
    /// The nodes found in InitializeComponents come from this scene file.
    /// </summary>
    [SceneResource("Dashes/Arena/scenePurchasePanel.object", ScreenConstructor.ContentManager, SceneVersion.V19)]
    public class DashesBarPurchasePanelView :
        DashesViewBase,
        IDashesBarPurchasePanelView
    {
        public ControlNode _containerPurchaseInfoTxt;
        public ControlNode _containerPurchaseRewardBtn;
        public ControlNode _unlockSound;
        public ControlNode _dashMaxActivateSound;
        public BitmapTextNode _purchaseInfoTxt_3;
        public BitmapTextNode _purchaseInfoTxt_2;
        public BitmapTextNode _purchaseInfoTxt_1;
        public BitmapTextNode _purchaseAcrivatedInfoTxt;
        public Monosyne.Scene.V3.Widgets.ButtonNode _purchaseRewardBtn;
        public BitmapTextNode _purchaseBtnTxt;

        /// <summary>
        /// Starts with an empty delegate, so raising it needs no null check when nobody has
        /// subscribed.
        /// </summary>
        public event Action PurchaseClicked = delegate { };

        public DashesBarPurchasePanelView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            // The button field must already be assigned here, so InitializeComponents has to have
            // run while the base constructor executed.
            _purchaseRewardBtn.Clicked += () =>
            {
                PurchaseClicked();
            };
        }
        /// <summary>
        /// Regular info text with the static buy button; the presenter uses this whenever the model
        /// is not purchased.
        /// </summary>
        public void SetPurchaseAvailable()
        {
            ContainerPurchaseInfoTxt_RegularPurchaseInfoTxt();
            ContainerPurchaseRewardBtn_StaticPurchaseRewardBtn();
        }
        /// <summary>
        /// Activated info text with the button emptied, for a purchase already seen on an earlier
        /// update.
        /// </summary>
        public void SetAlreadyPurchased()
        {
            ContainerPurchaseInfoTxt_ActivatedPurchaseInfoTxt();
            ContainerPurchaseRewardBtn_EmptyPurchaseRewardBtn();
        }
        /// <summary>
        /// Animated info text with the activated button, for the update on which the purchase first
        /// appears.
        /// </summary>
        public void PlayPurchasedAnimation()
        {
            ContainerPurchaseInfoTxt_AnimatedrPurchaseInfoTxt();
            ContainerPurchaseRewardBtn_ActivatedPurchaseRewardBtn();
        }

        public void ContainerPurchaseInfoTxt_RegularPurchaseInfoTxt()
        {
            _containerPurchaseInfoTxt.PostStateMachineEvent("regularPurchaseInfoTxt");
        }
        public void ContainerPurchaseInfoTxt_AnimatedrPurchaseInfoTxt()
        {
            _containerPurchaseInfoTxt.PostStateMachineEvent("animatedrPurchaseInfoTxt");
        }
        public void ContainerPurchaseInfoTxt_ActivatedPurchaseInfoTxt()
        {
            _containerPurchaseInfoTxt.PostStateMachineEvent("activatedPurchaseInfoTxt");
        }

        public void ContainerPurchaseRewardBtn_StaticPurchaseRewardBtn()
        {
            _containerPurchaseRewardBtn.PostStateMachineEvent("staticPurchaseRewardBtn");
        }
        public void ContainerPurchaseRewardBtn_ActivatedPurchaseRewardBtn()
        {
            _containerPurchaseRewardBtn.PostStateMachineEvent("activatedPurchaseRewardBtn");
        }
        public void ContainerPurchaseRewardBtn_EmptyPurchaseRewardBtn()
        {
            _containerPurchaseRewardBtn.PostStateMachineEvent("emptyPurchaseRewardBtn");
        }

        /// <summary>
        /// Hover and release events, posted straight to the button node rather than to its
        /// container.
        /// </summary>
        public void PurchaseRewardBtn_NoSoundHover()
        {
            _purchaseRewardBtn.PostStateMachineEvent("noSoundHover");
        }
        public void PurchaseRewardBtn_YesSoundHover()
        {
            _purchaseRewardBtn.PostStateMachineEvent("yesSoundHover");
        }
        public void PurchaseRewardBtn_Up()
        {
            _purchaseRewardBtn.PostStateMachineEvent("up");
        }

        /// <summary>
        /// Each sound node takes play and off events; none of the three panel states posts either,
        /// so these are separate triggers.
        /// </summary>
        public void UnlockSound_Off()
        {
            _unlockSound.PostStateMachineEvent("off");
        }
        public void UnlockSound_Play()
        {
            _unlockSound.PostStateMachineEvent("play");
        }

        public void DashMaxActivateSound_Off()
        {
            _dashMaxActivateSound.PostStateMachineEvent("off");
        }
        public void DashMaxActivateSound_Play()
        {
            _dashMaxActivateSound.PostStateMachineEvent("play");
        }

        #region InitializeComponents

        protected override void InitializeComponents()
        {
            // The text and button nodes below are found inside these two containers, so the
            // containers must be looked up before their children.
            _containerPurchaseInfoTxt = _sceneObject.FindById<ControlNode>("containerPurchaseInfoTxt");
            _containerPurchaseRewardBtn = _sceneObject.FindById<ControlNode>("containerPurchaseRewardBtn");
            _unlockSound = _sceneObject.FindById<ControlNode>("unlockSound");
            _dashMaxActivateSound = _sceneObject.FindById<ControlNode>("dashMaxActivateSound");
            _purchaseInfoTxt_3 = _containerPurchaseInfoTxt.FindById<BitmapTextNode>("purchaseInfoTxt_3");
            _purchaseInfoTxt_2 = _containerPurchaseInfoTxt.FindById<BitmapTextNode>("purchaseInfoTxt_2");
            _purchaseInfoTxt_1 = _containerPurchaseInfoTxt.FindById<BitmapTextNode>("purchaseInfoTxt_1");
            _purchaseAcrivatedInfoTxt = _containerPurchaseInfoTxt.FindById<BitmapTextNode>("purchaseAcrivatedInfoTxt");
            _purchaseRewardBtn = _containerPurchaseRewardBtn.FindById<Monosyne.Scene.V3.Widgets.ButtonNode>("purchaseRewardBtn");
            // The label is searched inside the button itself, which is why _purchaseRewardBtn is
            // set on the line above.
            _purchaseBtnTxt = _purchaseRewardBtn.FindById<BitmapTextNode>("purchaseBtnTxt");

            base.InitializeComponents();
        }

        #endregion
    }
}
