/*
 * Shows an offer to boost a bonus and reports when the player clicks to buy it.
 * InitializeComponents finds the scene nodes by id, and the constructor wires the close button, so
 * _closeBtn must already be set when the constructor body runs. The caller then calls With to fill
 * the title and price, put the button group in its regular state and hook the boost button. The
 * purchase itself is left to whoever assigns BuyButtonClicked. Closing by button or by the back
 * key ends the popup with Unit.Nothing.
 */
using System;
using SF.Common.Dal.Localization;
using SF.Common.UI;
using Monosyne.Ext;
using SF.Common.UI.Scene;
using BRITEVEX.Missions.API;
using Monosyne.Scene.V3;
using Monosyne.Content;
using Monosyne.Scene.V3.Widgets;
using Unit = Monosyne.Unit;
using BRITEVEX.Animation.AnimationControllers;
using BRITEVEX.Payments.API;
using SM.ResourceUi;
using BRITEVEX.TextResources;
using static Monosyne.Ext.NodeExtensions;
using static Monosyne.Ext.TypeExtensions;

namespace BRITEVEX.MegaBonus.View
{
    [SceneResource("Popups/MegaBonus/sceneMegaBonusBoostMePopup@.object",
        ScreenConstructor.Optimized, ContentSystem.Scenes.SceneVersion.V3_0)]
    public class MegaBonusBoostMePopup : PopupV3<Unit>
    {
        #region Fields
        
        public ButtonNode _closeBtn;
        public ControlNode _buttons;
        public MultilineBitmapTextNode _titleText;
        public ButtonNode _boostBtn;
        public ButtonNode _btn_gems;
        public BitmapTextNode _btnName;
        public BitmapTextNode _txt_amountGems;

        #endregion Fields
        
        /// <summary>
        /// Starts as a no-op, so a click with no handler assigned does nothing instead of failing.
        /// </summary>
        public Action BuyButtonClicked = () => { };

        public MegaBonusBoostMePopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(
            rootSceneObject, contentManager)
        {
            HandleCloseButton(_closeBtn, Unit.Nothing);
        }

        public MegaBonusBoostMePopup With(double multiplier, int days, double cost)
        {
            // The multiplier fills the first format slot as comma-separated text with its
            // fraction, and the days fill the second as a plain integer.
            _titleText.TextBlockRenderer.Text = string.Format(AppResources.MegaBonus_BoostMe_Get, multiplier.ToCommaSeparatedStringWithFractional(), days);
            
            Buttons_Regular();
            
            // The lambda reads BuyButtonClicked at click time, so a handler assigned after With
            // still runs. Each call to With adds one more subscription, so after two calls one
            // click fires the action twice.
            _boostBtn.Clicked += () => BuyButtonClicked();
            
            // The cost is formatted the same way as the multiplier and paired with the currency
            // sign from AppCurrencyProvider.
            _btnName.TextLineRenderer.Text = string.Format(AppResources.MegaBonus_BoostMe_For, cost.ToCommaSeparatedStringWithFractional(), AppCurrencyProvider.CurrencyAsSign);

            return this;
        }

        /// <summary>
        /// The back key closes the popup the same way the close button does.
        /// </summary>
        protected override void OnBackButton()
        {
            DoClose(Unit.Nothing);
        }
        
        #region Generated Code

        #region Do Methods
        /// <summary>
        /// Each Do method posts one named event to its node's state machine; the scene decides what
        /// that event changes.
        /// </summary>
        public void CloseBtn_NoSoundHover()
            => _closeBtn.PostStateMachineEvent("noSoundHover");
        public void CloseBtn_YesSoundHover()
            => _closeBtn.PostStateMachineEvent("yesSoundHover");
        public void CloseBtn_Up()
            => _closeBtn.PostStateMachineEvent("up");
        public void Buttons_Regular()
            => _buttons.PostStateMachineEvent("regular");
        public void Buttons_Gems()
            => _buttons.PostStateMachineEvent("gems");
        public void BoostBtn_NoSoundHover()
            => _boostBtn.PostStateMachineEvent("noSoundHover");
        public void BoostBtn_YesSoundHover()
            => _boostBtn.PostStateMachineEvent("yesSoundHover");
        public void BoostBtn_Up()
            => _boostBtn.PostStateMachineEvent("up");
        public void Btn_gems_NoSoundHover()
            => _btn_gems.PostStateMachineEvent("noSoundHover");
        public void Btn_gems_YesSoundHover()
            => _btn_gems.PostStateMachineEvent("yesSoundHover");
        public void Btn_gems_Up()
            => _btn_gems.PostStateMachineEvent("up");
        #endregion Do Methods

        #region Unity
        /// <summary>
        /// Child lookups search inside a node found earlier, so boostBtn and btn_gems need _buttons
        /// first and btnName needs _boostBtn. The base call runs after every field is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _closeBtn = _sceneObject.FindById<ButtonNode>("CloseBtn");
            _buttons = _sceneObject.FindById<ControlNode>("buttons");
            _titleText = _sceneObject.FindById<MultilineBitmapTextNode>("TitleText");
            _boostBtn = _buttons.FindById<ButtonNode>("boostBtn");
            _btn_gems = _buttons.FindById<ButtonNode>("btn_gems");
            _btnName = _boostBtn.FindById<BitmapTextNode>("btnName");
            _txt_amountGems = _btn_gems.FindById<BitmapTextNode>("txt_amountGems");
            base.InitializeComponents();
        }
        #endregion Unity

        #endregion Generated Code
    }
}
