/*
 * Shows the outcome of one jackpot prize draw. The caller picks a Set*Reward method or
 * SetEmptyReward; these write translated text into scene nodes and post named events to the
 * scene's animation state machines to switch what is displayed. InitializeComponents finds every
 * node by id, each search starting from a node found earlier, so it must run before any other
 * member reads the fields. OnShow starts the container's show animation and makes both buttons
 * close the popup. SetData links a custom reward image to an asset key through the customization
 * handler tables.
 */
namespace BRITEVEX.AdventuresJackpot.View.Popup
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using ContentSystem.Scenes;
    using Monosyne.Components;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Presenters.Presenter;
    using SF.Common.UI;
    using SF.Common.View.Customization;
    using DynamicAssets.API;
    using Interface;
    using TextResources;
    using PrizePools;

    [SceneResource("Adventures/Popups/JackpotPrize/scenePopupJackpotPrize@.object",
        ScreenConstructor.AdventuresJackpot, SceneVersion.Default)]
    public class AdventuresJackpotPrizeWinPopup
        : PopupV3<Monosyne.Unit>, IAdventuresJackpotPrizeWinPopup, IPresenterView, ICustomizableViewItem
    {
        /// <summary>
        /// Turns AppResources keys into display strings for the text nodes.
        /// </summary>
        private readonly ITranslator _translator;

        /// <summary>
        /// The node fields stay null until InitializeComponents assigns them, so setters called
        /// before that would fail.
        /// </summary>
        public ControlNode _containerAnimation;
        public ControlNode _effectsAnimation;
        public ControlNode _prizeText;
        public ButtonNode _btnCollect;
        public ButtonNode _btnX;
        public RenderTargetNode _confetyRT;
        public MultilineBitmapTextNode _txtYouJust;
        public BitmapTextNode _txtDontStop;
        public MultilineBitmapTextNode _txtKeepOn;
        public ContainerNode _rewardPlaceholder;
        public ControlNode _reward;
        public RenderTargetNode _amount;
        public BitmapTextNode _textBtn;
        public ControlNode _confetyAnim;
        public BitmapTextNode _txtAmount;

        #region ICustomizableViewItem impl

        /// <summary>
        /// Keyed by asset key; each value takes the asset's image stream. SetData is the only
        /// member here that adds entries.
        /// </summary>
        private readonly Dictionary<string, Action<Stream>> _customGraphicAssetsHandlers
            = new Dictionary<string, Action<Stream>>();
        public Dictionary<string, Action<Stream>> CustomGraphicAssetsHandlers
        {
            get { return _customGraphicAssetsHandlers; }
        }

        /// <summary>
        /// No handlers are registered here, so this table stays empty unless outside code fills it.
        /// </summary>
        private readonly Dictionary<string, Action<string>> _customTextsAssetsHandlers
            = new Dictionary<string, Action<string>>();
        public Dictionary<string, Action<string>> CustomTextsAssetsHandlers
        {
            get { return _customTextsAssetsHandlers; }
        }

        #endregion

        /// <summary>
        /// Starts as a no-op delegate so it can be raised without a null check, even with no
        /// subscribers.
        /// </summary>
        public event Action Disposing = () => { };

        public AdventuresJackpotPrizeWinPopup(
            ContainerNode node,
            IHierarchicContentManager contentManager,
            ITranslator translator)
            : base(node, contentManager)
        {
            _translator = translator;
        }

        /// <summary>
        /// The indexer assignment replaces any handler already stored under the same key, where Add
        /// would throw on a duplicate.
        /// </summary>
        public void SetData(string assetKey)
        {
            _customGraphicAssetsHandlers[assetKey] = SetCustomReward;
        }

        /// <summary>
        /// The base show logic runs first, then the show animation. Both the X and Collect buttons
        /// get the same close handling, so either one dismisses the popup.
        /// </summary>
        public override void OnShow()
        {
            base.OnShow();
            ContainerAnimation_Show();

            HandleCloseButton(_btnX);
            HandleCloseButton(_btnCollect);
        }

        /// <summary>
        /// Shared setup for every non-empty reward setter. It sets the Collect button label and the
        /// header text, switches the prize text to its "prize" state and starts the effects
        /// animation. Callers then pick the reward state.
        /// </summary>
        private void SetPrizeMode()
        {
            _textBtn.TextRenderer.Text = _translator.GetString(AppResources.AdventuresJackpot_PrizeWinPopup_CollectAndQuestField);
            _txtYouJust.TextRenderer.Text = _translator.GetString(AppResources.AdventuresJackpot_PrizeWinPopup_YouJustWonField);

            PrizeText_Prize();
            EffectsAnimation_Anim();
        }

        /// <summary>
        /// Places the streamed image inside the reward placeholder, with removal disposing it. It
        /// then returns the Reward node to "default" rather than any named reward state.
        /// </summary>
        private void SetCustomReward(Stream image)
        {
            image.AddCustomImage(_rewardPlaceholder, ComponentRemoveMode.Dispose);
            Reward_Default();
        }

        public void SetBallinkoClassicReward()
        {
            SetPrizeMode();
            Reward_BallinkoClassic();
        }

        public void SetBallinkoHeatReward()
        {
            SetPrizeMode();
            Reward_BallinkoHeat();
        }

        /// <summary>
        /// Unlike gems, the coin amount first passes through
        /// PrizePoolsMathHelper.DefineAmountToShow, so the displayed value may differ from the raw
        /// amount.
        /// </summary>
        public void SetCoinsReward(double amount)
        {
            SetPrizeMode();
            Reward_Coins();
            var amountToShow = PrizePoolsMathHelper.DefineAmountToShow(amount);
            _txtAmount.TextRenderer.Text = amountToShow.ToCommaSeparatedString();
        }

        /// <summary>
        /// The gem amount is formatted as given, with no adjustment.
        /// </summary>
        public void SetGemsReward(double amount)
        {
            SetPrizeMode();
            Reward_Gems();
            _txtAmount.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        public void SetCardsReward()
        {
            SetPrizeMode();
            Reward_Cards();
        }

        public void SetLionMiniGameReward()
        {
            SetPrizeMode();
            Reward_LionMiniGame();
        }

        public void SetWolfMiniGameReward()
        {
            SetPrizeMode();
            Reward_WolfMiniGame();
        }

        /// <summary>
        /// Does not call SetPrizeMode. The prize text moves to its "text" state, the effects
        /// animation is not started, the header is left as it was, and the button gets the "let's
        /// go" label instead of the collect one.
        /// </summary>
        public void SetEmptyReward()
        {
            PrizeText_Text();

            _txtDontStop.TextRenderer.Text = _translator.GetString(AppResources.AdventuresJackpot_PrizeWinPopup_DontStopField);
            _txtKeepOn.TextRenderer.Text = _translator.GetString(AppResources.AdventuresJackpot_PrizeWinPopup_KeepOnQuestingField);
            _textBtn.TextRenderer.Text = _translator.GetString(AppResources.AdventuresJackpot_PrizeWinPopup_LetsGoField);
        }

        /// <summary>
        /// Each wrapper below posts one fixed event name to one node. These names must match the
        /// states defined in the scene's state machines, or the event has no visible effect.
        /// </summary>
        public void ContainerAnimation_Default()
        {
            _containerAnimation.PostStateMachineEvent("default");
        }

        public void ContainerAnimation_Show()
        {
            _containerAnimation.PostStateMachineEvent("show");
        }

        public void ContainerAnimation_Idle()
        {
            _containerAnimation.PostStateMachineEvent("idle");
        }

        public void EffectsAnimation_Default()
        {
            _effectsAnimation.PostStateMachineEvent("default");
        }

        public void EffectsAnimation_Anim()
        {
            _effectsAnimation.PostStateMachineEvent("anim");
        }

        /// <summary>
        /// Nothing in this class calls the confetti events; they only act on the node inside the
        /// confetti render target.
        /// </summary>
        public void ConfetyAnim_HideConfety()
        {
            _confetyAnim.PostStateMachineEvent("hideConfety");
        }

        public void ConfetyAnim_ShowConfety()
        {
            _confetyAnim.PostStateMachineEvent("showConfety");
        }

        public void PrizeText_Default()
        {
            _prizeText.PostStateMachineEvent("default");
        }

        public void PrizeText_Prize()
        {
            _prizeText.PostStateMachineEvent("prize");
        }

        public void PrizeText_Text()
        {
            _prizeText.PostStateMachineEvent("text");
        }

        public void Reward_Default()
        {
            _reward.PostStateMachineEvent("default");
        }

        public void Reward_Gems()
        {
            _reward.PostStateMachineEvent("gems");
        }

        public void Reward_Coins()
        {
            _reward.PostStateMachineEvent("coins");
        }

        public void Reward_Cards()
        {
            _reward.PostStateMachineEvent("cards");
        }

        public void Reward_WolfMiniGame()
        {
            _reward.PostStateMachineEvent("wolfMiniGame");
        }

        public void Reward_LionMiniGame()
        {
            _reward.PostStateMachineEvent("lionMiniGame");
        }

        public void Reward_BallinkoHeat()
        {
            _reward.PostStateMachineEvent("ballinkoHeat");
        }

        public void Reward_BallinkoClassic()
        {
            _reward.PostStateMachineEvent("ballinkoClassic");
        }

        /// <summary>
        /// Posts "up" to the button's own state machine, the same wrapper pattern used for the
        /// animation nodes.
        /// </summary>
        public void BtnCollect_Up()
        {
            _btnCollect.PostStateMachineEvent("up");
        }

        public void BtnX_Up()
        {
            _btnX.PostStateMachineEvent("up");
        }

        /// <summary>
        /// The lookup order matters because lookups are nested. For example, _txtAmount is found
        /// under _amount, which is under _prizeText, which is under _containerAnimation. Reordering
        /// the lines would search a null parent.
        /// </summary>
        protected override void InitializeComponents()
        {
            _containerAnimation = _sceneObject.FindById<ControlNode>("containerAnimation");
            _effectsAnimation = _containerAnimation.FindById<ControlNode>("EffectsAnimation");
            _prizeText = _containerAnimation.FindById<ControlNode>("PrizeText");
            _btnCollect = _containerAnimation.FindById<ButtonNode>("btnCollect");
            _btnX = _containerAnimation.FindById<ButtonNode>("btnX");
            _confetyRT = _effectsAnimation.FindById<RenderTargetNode>("confetyRT");
            _txtYouJust = _prizeText.FindById<MultilineBitmapTextNode>("txtYouJust");
            _txtDontStop = _prizeText.FindById<BitmapTextNode>("txtDontStop");
            _txtKeepOn = _prizeText.FindById<MultilineBitmapTextNode>("txtKeepOn");
            _rewardPlaceholder = _prizeText.FindById<ContainerNode>("rewardPlaceholder");
            _reward = _prizeText.FindById<ControlNode>("Reward");
            _amount = _prizeText.FindById<RenderTargetNode>("Amount");
            // This label sits inside the Collect button, so SetPrizeMode and SetEmptyReward change
            // the text on that button.
            _textBtn = _btnCollect.FindById<BitmapTextNode>("textBtn");
            _confetyAnim = _confetyRT.FindById<ControlNode>("confetyAnim");
            _txtAmount = _amount.FindById<BitmapTextNode>("TxtAmount");

            // The base initialization runs only after every field has been assigned.
            base.InitializeComponents();
        }
    }
}
