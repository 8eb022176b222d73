/*
 * Runs a jackpot prize win popup. InitializeComponents finds the named scene nodes, and each
 * reward setter then posts named events to ControlNode state machines to pick which visuals play.
 * Every reward setter except SetEmptyReward goes through SetPrizeMode before choosing its Reward
 * state. A custom reward image comes in by key: SetData registers a stream handler in a dictionary
 * exposed to the customization system, and that handler later puts the image in the reward
 * placeholder. OnShow plays the container's show animation and lets both the X and collect buttons
 * close the popup.
 */
namespace BRITEVEX.SagaJackpot.View.Popup
{
    #region using directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using ContentSystem.Scenes;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Ext.Utils;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;
    using SF.Common.View.Customization;
    using BRITEVEX.DynamicAssets.API;
    using BRITEVEX.Presenters.Presenter;
    using BRITEVEX.SagaJackpot.PrizePools;
    using BRITEVEX.SagaJackpot.View.Interface;

    #endregion

    /// <summary>
    /// Binds the class to its scene file, so every id looked up in InitializeComponents must exist
    /// at the matching place in that scene's hierarchy.
    /// </summary>
    [SceneResource(@"Saga/Popups/JackpotPrize/scenePopupJackpotPrize@.object", ScreenConstructor.Custom, SceneVersion.N001)]
    public class SagaJackpotPrizeWinPopup
        : SagaJackpotPopupBase
        , ISagaJackpotPrizeWinPopup
        , IPresenterView
        , ICustomizableViewItem
    {
        #region readonly & const fields

        /// <summary>
        /// Maps an asset key to the handler that gets that asset's image stream; SetData adds to it
        /// and the CustomGraphicAssetsHandlers property exposes it.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>>
            _customGraphicAssetsHandlers = new Dictionary<string, Action<Stream>>();

        /// <summary>
        /// Maps an asset key to a handler that gets text; it is exposed through
        /// CustomTextsAssetsHandlers and no code here adds entries.
        /// </summary>
        private readonly Dictionary<string, Action<string>>
            _customTextsAssetsHandlers = new Dictionary<string, Action<string>>();

        #endregion

        #region fields

        /// <summary>
        /// These public node fields stay null until InitializeComponents assigns them, so no setter
        /// or animation helper may run before then.
        /// </summary>
        public ControlNode _containerAnimation;

        public ControlNode _effectsAnimation;
        public ControlNode _prizeText;
        public ButtonNode _btnCollect;
        public ButtonNode _btnX;

        public RenderTargetNode _confetyRT;

        public BitmapTextNode _txtYouJust;
        public BitmapTextNode _txtDontStop;
        public MultilineBitmapTextNode _txtKeepOn;
        public ContainerNode _rewardPlaceholder;
        public ControlNode _reward;
        public BitmapTextNode _soClose;
        public RenderTargetNode _amount;
        public MultilineBitmapTextNode _titleText;

        public ContainerNode _texts;
        public BitmapTextNode _textBtn;

        public ControlNode _confetyAnim;
        public BitmapTextNode _txtAmount;

        public BitmapTextNode _letsGo;
        public BitmapTextNode _collect;

        #endregion

        #region constructors

        public SagaJackpotPrizeWinPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
        }

        #endregion

        #region properties

        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers
        {
            get { return _customGraphicAssetsHandlers; }
        }

        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            get { return _customTextsAssetsHandlers; }
        }

        #endregion

        #region methods

        /// <summary>
        /// The indexer assignment replaces any handler already stored for the same key, where Add
        /// would throw, so calling this twice with one key keeps only one handler.
        /// </summary>
        public void SetData(string assetKey)
        {
            _customGraphicAssetsHandlers[assetKey] = SetCustomReward;
        }


        /// <summary>
        /// The base OnShow runs first, then the show event starts the container animation, and the
        /// same close handling is attached to both buttons so either one dismisses the popup.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();

            this.ContainerAnimation_Show();

            this.HandleCloseButton(_btnX);
            this.HandleCloseButton(_btnCollect);
        }


        /// <summary>
        /// Shared first step of the reward setters: it shows the collect label, puts PrizeText in
        /// its prize state and starts the effects animation, after which the caller posts its own
        /// Reward event.
        /// </summary>
        private void SetPrizeMode()
        {
            _collect.Hidden = false;
            this.PrizeText_Prize();
            this.EffectsAnimation_Anim();
        }

        /// <summary>
        /// Adds the image from the stream into the reward placeholder, then posts default to the
        /// Reward state machine; unlike the other reward setters it does not call SetPrizeMode.
        /// </summary>
        private void SetCustomReward(Stream image)
        {
            image.AddCustomImage(_rewardPlaceholder, Monosyne.Components.ComponentRemoveMode.DisposeDescendants);
            this.Reward_Default();
        }


        public void SetBallinkoClassicReward()
        {
            this.SetPrizeMode();
            this.Reward_BallinkoClassic();
        }

        public void SetBallinkoHeatReward()
        {
            this.SetPrizeMode();
            this.Reward_BallinkoHeat();
        }

        /// <summary>
        /// Only the coins path passes the amount through PrizePoolsMathHelper.DefineAmountToShow
        /// before formatting it with commas, so the figure shown can differ from the amount passed
        /// in.
        /// </summary>
        public void SetCoinsReward(double amount)
        {
            this.SetPrizeMode();
            this.Reward_Coins();

            var fixedCoins = PrizePoolsMathHelper.DefineAmountToShow(amount);

            _txtAmount.TextRenderer.Text = fixedCoins.ToCommaSeparatedString();
        }

        /// <summary>
        /// Gems skip that helper; the raw amount is formatted with commas and written to the same
        /// TxtAmount node that coins use.
        /// </summary>
        public void SetGemsReward(double amount)
        {
            this.SetPrizeMode();
            this.Reward_Gems();

            _txtAmount.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        public void SetCardsReward()
        {
            this.SetPrizeMode();
            this.Reward_Cards();
        }

        public void SetLionMiniGameReward()
        {
            this.SetPrizeMode();
            this.Reward_LionMiniGame();
        }

        public void SetWolfMiniGameReward()
        {
            this.SetPrizeMode();
            this.Reward_WolfMiniGame();
        }
        
        /// <summary>
        /// Does not call SetPrizeMode, so the effects animation is not started and the collect
        /// label is not unhidden; PrizeText goes to its text state and the letsGo label is shown
        /// instead.
        /// </summary>
        public void SetEmptyReward()
        {
            PrizeText_Text();
            _letsGo.Hidden = false;
        }

        // ContainerAnimation

        public void ContainerAnimation_Default() { _containerAnimation.PostStateMachineEvent("default"); }
        /// <summary>
        /// Each helper posts a fixed event name, which must match a transition defined in the
        /// scene's state machine for that node.
        /// </summary>
        public void ContainerAnimation_Show() { _containerAnimation.PostStateMachineEvent("show"); }
        public void ContainerAnimation_Idle() { _containerAnimation.PostStateMachineEvent("idle"); }

        // EffectsAnimation

        public void EffectsAnimation_Default() { _effectsAnimation.PostStateMachineEvent("default"); }
        public void EffectsAnimation_Anim() { _effectsAnimation.PostStateMachineEvent("anim"); }

        // ConfetyAnim

        public void ConfetyAnim_HideConfety() { _confetyAnim.PostStateMachineEvent("hideConfety"); }
        public void ConfetyAnim_ShowConfety() { _confetyAnim.PostStateMachineEvent("showConfety"); }

        // PrizeText

        public void PrizeText_Default() { _prizeText.PostStateMachineEvent("default"); }
        public void PrizeText_Prize() { _prizeText.PostStateMachineEvent("prize"); }
        public void PrizeText_Text() { _prizeText.PostStateMachineEvent("text"); }

        // Reward

        public void Reward_Default() { _reward.PostStateMachineEvent("default"); }
        public void Reward_Gems() { _reward.PostStateMachineEvent("gems"); }
        public void Reward_Coins() { _reward.PostStateMachineEvent("coins"); }
        public void Reward_Cards() { _reward.PostStateMachineEvent("cards"); }
        public void Reward_WolfMiniGame() { _reward.PostStateMachineEvent("wolfMiniGame"); }
        public void Reward_LionMiniGame() { _reward.PostStateMachineEvent("lionMiniGame"); }
        public void Reward_BallinkoHeat() { _reward.PostStateMachineEvent("ballinkoHeat"); }
        public void Reward_BallinkoClassic() { _reward.PostStateMachineEvent("ballinkoClassic"); }

        // BtnCollect

        public void BtnCollect_Up() { _btnCollect.PostStateMachineEvent("up"); }

        // BtnX

        public void BtnX_Up() { _btnX.PostStateMachineEvent("up"); }

        /// <summary>
        /// Each lookup searches a node found just before it, so the order matters: a node must be
        /// assigned before anything is searched inside it, and a moved node in the scene changes
        /// which parent must be used here.
        /// </summary>
        protected override void InitializeComponents()
        {
            #region initializations

            _containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");

            _effectsAnimation = _containerAnimation.FindById<ControlNode>("EffectsAnimation");
            _prizeText = _containerAnimation.FindById<ControlNode>("PrizeText");
            _btnCollect = _containerAnimation.FindById<ButtonNode>("btnCollect");
            _btnX = _containerAnimation.FindById<ButtonNode>("btnX");

            _confetyRT = _effectsAnimation.FindById<RenderTargetNode>("confetyRT");

            _txtYouJust = _prizeText.FindById<BitmapTextNode>("txtYouJust");
            _txtDontStop = _prizeText.FindById<BitmapTextNode>("txtDontStop");
            _txtKeepOn = _prizeText.FindById<MultilineBitmapTextNode>("txtKeepOn");
            _rewardPlaceholder = _prizeText.FindById<ContainerNode>("rewardPlaceholder");
            _reward = _prizeText.FindById<ControlNode>("Reward");
            _soClose = _prizeText.FindById<BitmapTextNode>("SoClose");
            _amount = _prizeText.FindById<RenderTargetNode>("Amount");
            _titleText = _prizeText.FindById<MultilineBitmapTextNode>("titleText");

            // texts and textBtn sit under the collect button, and the letsGo and collect labels
            // are found inside texts below.
            _texts = _btnCollect.FindById<ContainerNode>("texts");
            _textBtn = _btnCollect.FindById<BitmapTextNode>("textBtn");

            _confetyAnim = _confetyRT.FindById<ControlNode>("confetyAnim");

            // The amount label is found inside the Amount render target, not directly under
            // PrizeText.
            _txtAmount = _amount.FindById<BitmapTextNode>("TxtAmount");

            _letsGo = _texts.FindById<BitmapTextNode>("letsGo");
            _collect = _texts.FindById<BitmapTextNode>("collect");
            #endregion

            // The base initialization runs only after every field here is assigned, so base code
            // can use these nodes.
            base.InitializeComponents();
        }

        /// <summary>
        /// Reads the text the node currently displays, so it needs InitializeComponents to have run
        /// first.
        /// </summary>
        public string LetsGoText
        {
            get { return _letsGo.GetVisualText(); }
        }

        public string CollectText
        {
            get { return _collect.GetVisualText(); }
        }

        #endregion
    }
}
