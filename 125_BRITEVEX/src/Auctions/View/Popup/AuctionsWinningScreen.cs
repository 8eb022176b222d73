/*
 * Drives the popup shown after an auction win: scene nodes are looked up by id in
 * InitializeComponents, and every visual or sound step is a named event posted to one of those
 * nodes' state machines. A caller runs the show animation, counts the prize up with ShowCoins and
 * UpdateWinningAmount, plays any of the multiplier animations, then calls SetFinalState and
 * ShowButton. The async methods return the state machine's or text animator's task so the caller
 * can wait for each step before starting the next; the plain wrapper methods post an event without
 * waiting. A click on the collect button is forwarded as the Collect event, and Dispose removes
 * that handler.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.TextAnimator;
using SF.Common.View.Customization;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Average;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Popup
{
    /// <summary>
    /// Binds the class to the V3 scene object loaded by the lobby screen constructor; every id
    /// searched in InitializeComponents is looked up inside this scene.
    /// </summary>
    [SceneResource("Auction/Popups/WinningScreen/sceneAuctionWinningScreen@.object", ScreenConstructor.Lobby, ContentSystem.Scenes.SceneVersion.V3)]
    public class AuctionsWinningScreen : AuctionsPopupBase, IAuctionsWinningScreen
    {
        /// <summary>
        /// Counts the prize number in _prizeTxt up to a target value; both coin methods share it.
        /// </summary>
        private readonly ITextAnimator _textAnimator;
        /// <summary>
        /// Duration of the audible count in UpdateWinningAmount, which plays the count sound around
        /// it.
        /// </summary>
        private const int CoinsUpdateDurationMs = 700;
        /// <summary>
        /// Duration of the first, soundless count in ShowCoins.
        /// </summary>
        private const int SilentCoinsUpdateDurationMs = 500;

        /// <summary>
        /// The node fields are public but are assigned only in InitializeComponents, each found
        /// under the parent it is grouped with there.
        /// </summary>
        public ControlNode _auctionWinningScreenPopup;
        public BitmapTextNode _titleTxt_greatDeal;
        public BitmapTextNode _titleTxt_crazyDeal;
        public ControlNode _winningSumCountSounds;
        public ControlNode _winningMultiplierSounds;
        public ControlNode _winningAppearSkuSounds;
        public ControlNode _winningAppearButtonSounds;
        public ControlNode _winningScreenAppear;
        public ControlNode _winningScreenConfettiSound;
        public ControlNode _coinsBackground;
        public ControlNode _frameContainer;
        public ControlNode _balanceAmountContainer;
        public ControlNode _buttonCollectContainer;
        public ControlNode _titleContainer;
        public ControlNode _multiplierContainer;
        public ControlNode _confetti;
        public BitmapTextNode _prizeTxt;
        public BitmapTextNode _prizeTxt_format;
        public BitmapTextNode _you_winTxt;
        public ContainerNode _rewardsIconDynamic;
        public SpriteNode _rewardsIconDefault;
        public ButtonNode _collectBtn;
        public BitmapTextNode _titleCrazyDealTxt;
        public BitmapTextNode _bonusTxt;
        public BitmapTextNode _playerStatusAmountTxt;
        public MultilineBitmapTextNode _playerStatusNameTxt;
        public ContainerNode _playerStatusNames;
        public MultilineBitmapTextNode _playerPromotionAmountTxt;
        public MultilineBitmapTextNode _playerPromotionNameTxt;
        public ControlNode _winningCrazyDealSounds;
        public ContainerNode _confetti_L;
        public ContainerNode _confetti_R;
        /// <summary>
        /// Holds every node with id titleTxt under the title container, so ChangeText rewrites all
        /// of them together.
        /// </summary>
        public IReadOnlyCollection<BitmapTextNode> _titleContainertitleTxt;
        public BitmapTextNode _collectBtnTxt;
        public MultilineBitmapTextNode _playerStatusName_0;
        public MultilineBitmapTextNode _playerStatusName_1;
        public MultilineBitmapTextNode _playerStatusName_2;
        public MultilineBitmapTextNode _playerStatusName_3;
        public MultilineBitmapTextNode _playerStatusName_4;
        public MultilineBitmapTextNode _crazyDealTxt;

        /// <summary>
        /// Starts with an empty handler so OnCollectClicked can invoke it without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event Action Collect = () => { };

        public AuctionsWinningScreen(ContainerNode node, 
            IHierarchicContentManager contentManager, 
            ITextAnimator textAnimator) : base(node, contentManager)
        {
            _textAnimator = textAnimator;
            // _collectBtn must already be set here, and in this class only InitializeComponents
            // assigns it.
            _collectBtn.Clicked += OnCollectClicked;
        }
        
        private void OnCollectClicked()
        {
            Collect();
        }

        public void SetSkuImage(Stream stream)
        {
            // The stream and both reward icon nodes are handed to the HandleCustomImage extension,
            // which decides how the image is shown.
            stream.HandleCustomImage(_rewardsIconDefault, _rewardsIconDynamic);
        }

        /// <summary>
        /// Returns an already completed task, so a caller awaiting it continues at once while the
        /// show and sound events play on their own.
        /// </summary>
        public Task RunShowAnimation()
        {
            // The title is reset before the popup appears so a crazy deal header from
            // SetCrazyDealHeader does not carry over into a later show.
            SetDefaultTitle();
            AuctionWinningScreenPopup_Show();
            WinningScreenAppear_Play();
            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Makes the title nodes match the static great deal title: the state event selects the
        /// static layout and the text of the great deal node is copied into each titleTxt node.
        /// </summary>
        private void SetDefaultTitle()
        {
            TitleContainer_TitleStatic();
            _titleContainertitleTxt.ChangeText(_titleTxt_greatDeal.GetVisualText());
        }

        public Task ShowCoins(double initialCoinsAmount)
        {
            // This is needed for better visible animation 
            _prizeTxt.TextRenderer.Text = string.Format(_prizeTxt_format.GetVisualText(), 0);
            
            // The balance container is switched to its coins layout before the count starts so the
            // number is counted while visible.
            BalanceAmountContainer_ShowCoinsAmount();
            // The amount is rounded the same way as in UpdateCoinsAmount, so 1234.7 shows as 1235
            // here too.
            return _textAnimator.Animate(_prizeTxt, (long) Math.Round(initialCoinsAmount), SilentCoinsUpdateDurationMs, 
                _prizeTxt_format.GetVisualText());
        }
        
        /// <summary>
        /// Wraps the count in the sum count sound: play is posted first, the count is awaited, then
        /// off is posted. If the animation task fails, the await rethrows and off is not posted.
        /// </summary>
        private async Task UpdateCoinsAmount(double amount)
        {
            WinningSumCountSounds_Play();
            // Math.Round uses round half to even, so 1234.5 becomes 1234 and 1235.5 becomes 1236
            // before the long cast.
            await _textAnimator.Animate(_prizeTxt, (long) Math.Round(amount), CoinsUpdateDurationMs, 
                _prizeTxt_format.GetVisualText());
            WinningSumCountSounds_Off();
        }

        /// <summary>
        /// Plays the multiplier sound and returns the task of the multiplierVIP event; nothing on
        /// screen is filled in first, unlike the promotion and status variants.
        /// </summary>
        public Task RunVIPBenefitAnimation()
        {
            WinningMultiplierSounds_Play();
            return _multiplierContainer.PostStateMachineEventAsync("multiplierVIP");
        }

        public Task RunPromoMultiplierAnimation(float percentage)
        {
            // The float is written with the current culture and no added sign, so 25f shows as 25
            // and 12.5f shows as 12.5, or 12,5 where the decimal separator is a comma.
            _playerPromotionAmountTxt.TextRenderer.Text = percentage.ToString();
            WinningMultiplierSounds_Play();
            return _multiplierContainer.PostStateMachineEventAsync("multiplierPromotion");
        }

        /// <summary>
        /// Shows the trader status bonus: the percentage goes into the amount text and the status
        /// name is copied from a hidden name node chosen by level before the multiplierStatus event
        /// runs.
        /// </summary>
        public Task RunTraderMultiplierAnimation(int statusLevel, float percentage)
        {
            _playerStatusAmountTxt.TextRenderer.Text = percentage.ToString();
            
            var playerStatusName = "playerStatusName_";
            // The id is built from the level, so level 2 looks for playerStatusName_2. A level
            // with no matching node, such as 7 or -1, falls back to playerStatusName_4.
            var currentStatusNode = _playerStatusNames.FindById<MultilineBitmapTextNode>($"{playerStatusName}{statusLevel}") 
                                    ?? _playerStatusNames.FindById<MultilineBitmapTextNode>("playerStatusName_4");
            // If neither node is found, the name text keeps whatever it showed before.
            if (currentStatusNode != null)
            {
                _playerStatusNameTxt.TextRenderer.Text = currentStatusNode.GetVisualText();
            }
            
            WinningMultiplierSounds_Play();
            return _multiplierContainer.PostStateMachineEventAsync("multiplierStatus");
        }

        /// <summary>
        /// Shows the closing state. With hasSku the SKU sound plays and the balance switches to
        /// coins plus rewards; without it the balance stays in its last state. The coins background
        /// and confetti sound run in both cases, and the returned task is the confetti event's.
        /// </summary>
        public Task SetFinalState(bool hasSku)
        {
            if(hasSku)
            {
                WinningAppearSkuSounds_Play();
                BalanceAmountContainer_ShowCoinsAmountPlusRewards();
            }
            CoinsBackground_ActionCoinsBackground();
            WinningScreenConfettiSound_Play();
            return _confetti.PostStateMachineEventAsync("actionConfetti");
        }

        public Task RunCrazyDealAnimation()
        {
            // Unlike the other multiplier methods, no multiplier sound is posted here.
            return _multiplierContainer.PostStateMachineEventAsync("multiplierCrazyDeal");
        }

        public void SetCrazyDealHeader()
        {
            // The text is changed before the layout event, the reverse of SetDefaultTitle, so the
            // crazy deal layout appears already showing its own title text.
            _titleContainertitleTxt.ChangeText(_titleTxt_crazyDeal.GetVisualText());
            TitleContainer_TitleCrazyDeal();
        }

        /// <summary>
        /// Plays the button sound and returns the task of the event that activates the collect
        /// button.
        /// </summary>
        public Task ShowButton()
        {
            WinningAppearButtonSounds_Play();
            return _buttonCollectContainer.PostStateMachineEventAsync("activeButtonCollect");
        }

        /// <summary>
        /// Switches the balance to its update layout, then counts the prize to the new rounded
        /// amount over 700 ms with the count sound. For example 1499.5 is shown as 1500.
        /// </summary>
        public Task UpdateWinningAmount(double coinsAmount)
        {
            BalanceAmountContainer_UpdateCoinsAmount();
            return UpdateCoinsAmount(coinsAmount);
        }

        /// <summary>
        /// Posts hide to the popup root and returns that task so the base class can wait for the
        /// close animation.
        /// </summary>
        protected override Task RunCloseAnimation()
        {
            return _auctionWinningScreenPopup.PostStateMachineEventAsync("hide");
        }

        /// <summary>
        /// The click handler is removed only on an explicit dispose, and the base dispose always
        /// runs after it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                _collectBtn.Clicked -= OnCollectClicked;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Each method from here on posts one named event to one node's state machine and returns
        /// at once. Some are called by the async methods above and the rest are left for callers to
        /// use.
        /// </summary>
        public void AuctionWinningScreenPopup_Default()
        {
            _auctionWinningScreenPopup.PostStateMachineEvent("default");
        }

        public void AuctionWinningScreenPopup_Show()
        {
            _auctionWinningScreenPopup.PostStateMachineEvent("show");
        }

        public void AuctionWinningScreenPopup_Idle()
        {
            _auctionWinningScreenPopup.PostStateMachineEvent("idle");
        }

        public void AuctionWinningScreenPopup_Hide()
        {
            _auctionWinningScreenPopup.PostStateMachineEvent("hide");
        }

        public void CoinsBackground_DefaultCoinsBackground()
        {
            _coinsBackground.PostStateMachineEvent("defaultCoinsBackground");
        }

        /// <summary>
        /// SetFinalState calls this in both of its branches.
        /// </summary>
        public void CoinsBackground_ActionCoinsBackground()
        {
            _coinsBackground.PostStateMachineEvent("actionCoinsBackground");
        }

        public void FrameContainer_FrameStatic()
        {
            _frameContainer.PostStateMachineEvent("frameStatic");
        }

        public void FrameContainer_FrameShaking()
        {
            _frameContainer.PostStateMachineEvent("frameShaking");
        }

        public void BalanceAmountContainer_Default()
        {
            _balanceAmountContainer.PostStateMachineEvent("default");
        }

        public void BalanceAmountContainer_ShowCoinsAmount()
        {
            _balanceAmountContainer.PostStateMachineEvent("showCoinsAmount");
        }

        public void BalanceAmountContainer_CoinsAmount()
        {
            _balanceAmountContainer.PostStateMachineEvent("coinsAmount");
        }

        public void BalanceAmountContainer_UpdateCoinsAmount()
        {
            // UpdateWinningAmount posts this event before it counts.
            _balanceAmountContainer.PostStateMachineEvent("updateCoinsAmount");
        }

        public void BalanceAmountContainer_ShowCoinsAmountPlusRewards()
        {
            // SetFinalState posts this only when a SKU is shown.
            _balanceAmountContainer.PostStateMachineEvent("showCoinsAmountPlusRewards");
        }

        public void ButtonCollectContainer_DefaultButtonCollect()
        {
            _buttonCollectContainer.PostStateMachineEvent("defaultButtonCollect");
        }

        public void ButtonCollectContainer_ActiveButtonCollect()
        {
            // Posts the same event ShowButton uses, but without the button sound or a task to wait
            // on.
            _buttonCollectContainer.PostStateMachineEvent("activeButtonCollect");
        }

        public void CollectBtn_NoSoundHover()
        {
            _collectBtn.PostStateMachineEvent("noSoundHover");
        }

        public void CollectBtn_YesSoundHover()
        {
            _collectBtn.PostStateMachineEvent("yesSoundHover");
        }

        public void CollectBtn_Up()
        {
            _collectBtn.PostStateMachineEvent("up");
        }

        public void TitleContainer_TitleStatic()
        {
            // SetDefaultTitle posts this before it copies the great deal text.
            _titleContainer.PostStateMachineEvent("titleStatic");
        }

        public void TitleContainer_TitleCrazyDeal()
        {
            _titleContainer.PostStateMachineEvent("titleCrazyDeal");
        }

        public void MultiplierContainer_DefaultMultiplier()
        {
            _multiplierContainer.PostStateMachineEvent("defaultMultiplier");
        }

        public void MultiplierContainer_MultiplierVIP()
        {
            _multiplierContainer.PostStateMachineEvent("multiplierVIP");
        }

        public void MultiplierContainer_MultiplierStatus()
        {
            _multiplierContainer.PostStateMachineEvent("multiplierStatus");
        }

        public void MultiplierContainer_MultiplierPromotion()
        {
            _multiplierContainer.PostStateMachineEvent("multiplierPromotion");
        }

        /// <summary>
        /// Fire-and-forget form of RunCrazyDealAnimation.
        /// </summary>
        public void MultiplierContainer_MultiplierCrazyDeal()
        {
            _multiplierContainer.PostStateMachineEvent("multiplierCrazyDeal");
        }

        public void WinningCrazyDealSounds_Off()
        {
            _winningCrazyDealSounds.PostStateMachineEvent("off");
        }

        public void WinningCrazyDealSounds_Play()
        {
            _winningCrazyDealSounds.PostStateMachineEvent("play");
        }

        public void Confetti_DefaultConfetti()
        {
            _confetti.PostStateMachineEvent("defaultConfetti");
        }

        public void Confetti_ActionConfetti()
        {
            // Fire-and-forget form of the event SetFinalState returns.
            _confetti.PostStateMachineEvent("actionConfetti");
        }

        public void WinningSumCountSounds_Off()
        {
            _winningSumCountSounds.PostStateMachineEvent("off");
        }

        public void WinningSumCountSounds_Play()
        {
            // UpdateCoinsAmount pairs this with WinningSumCountSounds_Off after the count.
            _winningSumCountSounds.PostStateMachineEvent("play");
        }

        public void WinningMultiplierSounds_Off()
        {
            _winningMultiplierSounds.PostStateMachineEvent("off");
        }

        public void WinningMultiplierSounds_Play()
        {
            _winningMultiplierSounds.PostStateMachineEvent("play");
        }

        public void WinningAppearSkuSounds_Off()
        {
            _winningAppearSkuSounds.PostStateMachineEvent("off");
        }

        public void WinningAppearSkuSounds_Play()
        {
            _winningAppearSkuSounds.PostStateMachineEvent("play");
        }

        public void WinningAppearButtonSounds_Off()
        {
            _winningAppearButtonSounds.PostStateMachineEvent("off");
        }

        public void WinningAppearButtonSounds_Play()
        {
            _winningAppearButtonSounds.PostStateMachineEvent("play");
        }

        public void WinningScreenAppear_Off()
        {
            _winningScreenAppear.PostStateMachineEvent("off");
        }

        public void WinningScreenAppear_Play()
        {
            _winningScreenAppear.PostStateMachineEvent("play");
        }

        public void WinningScreenConfettiSound_Off()
        {
            _winningScreenConfettiSound.PostStateMachineEvent("off");
        }

        public void WinningScreenConfettiSound_Play()
        {
            _winningScreenConfettiSound.PostStateMachineEvent("play");
        }

        /// <summary>
        /// Lookups run from the outside in: the popup root and the sound nodes are searched in the
        /// whole scene object, then each child is searched under its parent. Because of this, every
        /// parent must be assigned before its children are searched, and reordering these lines
        /// would search under an unset field. The base implementation runs last, after every field
        /// is set.
        /// </summary>
        protected override void InitializeComponents()
        {
            _auctionWinningScreenPopup = _sceneObject.FindById<ControlNode>("auctionWinningScreenPopup");
            _titleTxt_greatDeal = _sceneObject.FindById<BitmapTextNode>("titleTxt_greatDeal");
            _titleTxt_crazyDeal = _sceneObject.FindById<BitmapTextNode>("titleTxt_crazyDeal");
            _winningSumCountSounds = _sceneObject.FindById<ControlNode>("winningSumCountSounds");
            _winningMultiplierSounds = _sceneObject.FindById<ControlNode>("winningMultiplierSounds");
            _winningAppearSkuSounds = _sceneObject.FindById<ControlNode>("winningAppearSkuSounds");
            _winningAppearButtonSounds = _sceneObject.FindById<ControlNode>("winningAppearButtonSounds");
            _winningScreenAppear = _sceneObject.FindById<ControlNode>("winningScreenAppear");
            _winningScreenConfettiSound = _sceneObject.FindById<ControlNode>("winningScreenConfettiSound");

            _coinsBackground = _auctionWinningScreenPopup.FindById<ControlNode>("coinsBackground");
            _frameContainer = _auctionWinningScreenPopup.FindById<ControlNode>("frameContainer");
            _balanceAmountContainer = _auctionWinningScreenPopup.FindById<ControlNode>("balanceAmountContainer");
            _buttonCollectContainer = _auctionWinningScreenPopup.FindById<ControlNode>("buttonCollectContainer");
            _titleContainer = _auctionWinningScreenPopup.FindById<ControlNode>("titleContainer");
            _multiplierContainer = _auctionWinningScreenPopup.FindById<ControlNode>("multiplierContainer");
            _confetti = _auctionWinningScreenPopup.FindById<ControlNode>("confetti");

            // The prize text and its format node sit under the balance container. The format
            // node's visible text is the format string for every count.
            _prizeTxt = _balanceAmountContainer.FindById<BitmapTextNode>("prizeTxt");
            _prizeTxt_format = _balanceAmountContainer.FindById<BitmapTextNode>("prizeTxt_format");
            _you_winTxt = _balanceAmountContainer.FindById<BitmapTextNode>("you_winTxt");
            _rewardsIconDynamic = _balanceAmountContainer.FindById<ContainerNode>("rewardsIconDynamic");
            _rewardsIconDefault = _balanceAmountContainer.FindById<SpriteNode>("rewardsIconDefault");

            _collectBtn = _buttonCollectContainer.FindById<ButtonNode>("collectBtn");
            _titleCrazyDealTxt = _titleContainer.FindById<BitmapTextNode>("titleCrazyDealTxt");

            _bonusTxt = _multiplierContainer.FindById<BitmapTextNode>("bonusTxt");
            _playerStatusAmountTxt = _multiplierContainer.FindById<BitmapTextNode>("playerStatusAmountTxt");
            _playerStatusNameTxt = _multiplierContainer.FindById<MultilineBitmapTextNode>("playerStatusNameTxt");
            _playerStatusNames = _multiplierContainer.FindById<ContainerNode>("playerStatusNames");
            _playerPromotionAmountTxt = _multiplierContainer.FindById<MultilineBitmapTextNode>("playerPromotionAmountTxt");
            _playerPromotionNameTxt = _multiplierContainer.FindById<MultilineBitmapTextNode>("playerPromotionNameTxt");
            _winningCrazyDealSounds = _multiplierContainer.FindById<ControlNode>("winningCrazyDealSounds");

            _confetti_L = _confetti.FindById<ContainerNode>("confetti_L");
            _confetti_R = _confetti.FindById<ContainerNode>("confetti_R");

            // FindAllById collects every match, so the title can appear in more than one node and
            // all of them are updated together.
            _titleContainertitleTxt = _titleContainer.FindAllById<BitmapTextNode>("titleTxt");
            _collectBtnTxt = _collectBtn.FindById<BitmapTextNode>("collectBtnTxt");

            // These are the same ids RunTraderMultiplierAnimation builds from the status level;
            // playerStatusName_4 is also its fallback.
            _playerStatusName_0 = _playerStatusNames.FindById<MultilineBitmapTextNode>("playerStatusName_0");
            _playerStatusName_1 = _playerStatusNames.FindById<MultilineBitmapTextNode>("playerStatusName_1");
            _playerStatusName_2 = _playerStatusNames.FindById<MultilineBitmapTextNode>("playerStatusName_2");
            _playerStatusName_3 = _playerStatusNames.FindById<MultilineBitmapTextNode>("playerStatusName_3");
            _playerStatusName_4 = _playerStatusNames.FindById<MultilineBitmapTextNode>("playerStatusName_4");
            _crazyDealTxt = _playerStatusNames.FindById<MultilineBitmapTextNode>("crazyDealTxt");

            base.InitializeComponents();
        }
    }
}
