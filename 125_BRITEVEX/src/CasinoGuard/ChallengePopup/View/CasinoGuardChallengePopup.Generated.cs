/*
 * Binds the popup's scene nodes to fields and wraps each named state-machine event in its own
 * method, so other code triggers animations by method rather than by event string.
 * InitializeComponents finds every node by id under its parent node, so a parent must be looked up
 * before its children. Each wrapper posts one fixed event to one node and returns at once without
 * waiting for the animation; the asynchronous posts live in the hand-written view.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.CasinoGuard.ChallengePopup.View
{
    //------------------------------------------------------------------------------
    // Auto-generated code
    //------------------------------------------------------------------------------
    partial class CasinoGuardChallengePopup
    {
        /// <summary>
        /// The fields are filled by InitializeComponents and are null until it runs, so the
        /// wrappers below are usable only after that.
        /// </summary>
        public ControlNode _dialogPopup;
        public WidgetNode _touchScreen;
        public ContainerNode _placeBg;
        public ControlNode _safe;
        public ControlNode _charactersItems;
        public ControlNode _stash;
        public ControlNode _bubbleSpeech;
        public ControlNode _lucy;
        public ControlNode _bear;
        public ControlNode _rewardType;
        public BitmapTextNode _txtYouWon;
        public ButtonNode _btnCollect;
        public ContainerNode _texts;
        public MultilineBitmapTextNode _txtDialog;
        public RenderTargetNode _rT_Lucy;
        public BitmapTextNode _txtCoinsPrize;
        public ContainerNode _skusPlace;
        public BitmapTextNode _txtCollect;
        public MultilineBitmapTextNode _txtDialog_LosingEndError;
        public MultilineBitmapTextNode _txtDialog_IntroError;
        public MultilineBitmapTextNode _txtDialog_EndError;
        public ControlNode _render;

        /// <summary>
        /// Events for the popup root; none of these four wrappers is called by the hand-written
        /// view or the presenter.
        /// </summary>
        public void DialogPopup_Show()
        {
            _dialogPopup.PostStateMachineEvent("show");
        }

        public void DialogPopup_Static()
        {
            _dialogPopup.PostStateMachineEvent("static");
        }

        public void DialogPopup_Hide()
        {
            _dialogPopup.PostStateMachineEvent("hide");
        }

        public void DialogPopup_Default()
        {
            _dialogPopup.PostStateMachineEvent("default");
        }

        /// <summary>
        /// Safe animations. The view calls OpenCloseSafe, ShowCloseSafe, StaticOpenSafe and
        /// StaticEmptySafe, and it posts closeOpenSafe asynchronously instead of through
        /// Safe_CloseOpenSafe.
        /// </summary>
        public void Safe_DefaultSafe()
        {
            _safe.PostStateMachineEvent("defaultSafe");
        }

        public void Safe_ShowCloseSafe()
        {
            _safe.PostStateMachineEvent("showCloseSafe");
        }

        public void Safe_StaticCloseSafe()
        {
            _safe.PostStateMachineEvent("staticCloseSafe");
        }

        public void Safe_OpenCloseSafe()
        {
            _safe.PostStateMachineEvent("openCloseSafe");
        }

        public void Safe_StaticOpenSafe()
        {
            _safe.PostStateMachineEvent("staticOpenSafe");
        }

        public void Safe_CloseOpenSafe()
        {
            _safe.PostStateMachineEvent("closeOpenSafe");
        }

        public void Safe_StaticEmptySafe()
        {
            _safe.PostStateMachineEvent("staticEmptySafe");
        }

        /// <summary>
        /// Character group states; the view uses only hideCharacters, through HideCharacters.
        /// </summary>
        public void CharactersItems_ShowCharacters()
        {
            _charactersItems.PostStateMachineEvent("showCharacters");
        }

        public void CharactersItems_StaticCharacters()
        {
            _charactersItems.PostStateMachineEvent("staticCharacters");
        }

        public void CharactersItems_HideCharacters()
        {
            _charactersItems.PostStateMachineEvent("hideCharacters");
        }

        public void CharactersItems_EmptyCharacters()
        {
            _charactersItems.PostStateMachineEvent("emptyCharacters");
        }

        /// <summary>
        /// Speech bubble states. Show and hide are posted asynchronously by the view rather than
        /// through these wrappers.
        /// </summary>
        public void BubbleSpeech_ShowBubble()
        {
            _bubbleSpeech.PostStateMachineEvent("showBubble");
        }

        public void BubbleSpeech_StaticBubble()
        {
            _bubbleSpeech.PostStateMachineEvent("staticBubble");
        }

        public void BubbleSpeech_HideBubble()
        {
            _bubbleSpeech.PostStateMachineEvent("hideBubble");
        }

        public void BubbleSpeech_EmptyBubble()
        {
            _bubbleSpeech.PostStateMachineEvent("emptyBubble");
        }

        /// <summary>
        /// Lucy and Bear have separate state machines, so the view posts to each of them to switch
        /// both characters between idle and sad.
        /// </summary>
        public void Lucy_IdleLucy()
        {
            _lucy.PostStateMachineEvent("idleLucy");
        }

        public void Lucy_SadLucy()
        {
            _lucy.PostStateMachineEvent("sadLucy");
        }

        public void Bear_IdleBear()
        {
            _bear.PostStateMachineEvent("idleBear");
        }

        public void Bear_SadBear()
        {
            _bear.PostStateMachineEvent("sadBear");
        }

        /// <summary>
        /// Stash states. The view uses showFreeStash here and posts showWonStash and hideWonStash
        /// asynchronously.
        /// </summary>
        public void Stash_EmptyStash()
        {
            _stash.PostStateMachineEvent("emptyStash");
        }

        public void Stash_ShowFreeStash()
        {
            _stash.PostStateMachineEvent("showFreeStash");
        }

        public void Stash_StaticFreeStash()
        {
            _stash.PostStateMachineEvent("staticFreeStash");
        }

        public void Stash_HideFreeStash()
        {
            _stash.PostStateMachineEvent("hideFreeStash");
        }

        public void Stash_ShowWonStash()
        {
            _stash.PostStateMachineEvent("showWonStash");
        }

        public void Stash_StaticWonStash()
        {
            _stash.PostStateMachineEvent("staticWonStash");
        }

        public void Stash_HideWonStash()
        {
            _stash.PostStateMachineEvent("hideWonStash");
        }

        /// <summary>
        /// Switches the reward layout between coins only and coins plus SKU icons; AddRewardIcons
        /// picks one of the two by icon count.
        /// </summary>
        public void RewardType_Coins()
        {
            _rewardType.PostStateMachineEvent("coins");
        }

        public void RewardType_CoinsAndSKUs()
        {
            _rewardType.PostStateMachineEvent("coinsAndSKUs");
        }

        /// <summary>
        /// Hover sound and up-state events for the collect button.
        /// </summary>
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

        /// <summary>
        /// The order follows the scene tree: dialogPopup is found on the scene object, and every
        /// later lookup runs on a node found earlier. Reordering a child above its parent would
        /// call FindById on a null field.
        /// </summary>
        protected override void InitializeComponents()
        {
            _dialogPopup = _sceneObject.FindById<ControlNode>("dialogPopup");
            // These six nodes are direct lookups under dialogPopup.
            _touchScreen = _dialogPopup.FindById<WidgetNode>("touchScreen");
            _placeBg = _dialogPopup.FindById<ContainerNode>("placeBg");
            _safe = _dialogPopup.FindById<ControlNode>("safe");
            _charactersItems = _dialogPopup.FindById<ControlNode>("charactersItems");
            _stash = _dialogPopup.FindById<ControlNode>("stash");
            // The bubble and both characters are found inside charactersItems, which must already
            // be set.
            _bubbleSpeech = _charactersItems.FindById<ControlNode>("bubbleSpeech");
            _lucy = _charactersItems.FindById<ControlNode>("lucy");
            _bear = _charactersItems.FindById<ControlNode>("bear");
            // The reward type, "you won" text and collect button are found under stash.
            _rewardType = _stash.FindById<ControlNode>("rewardType");
            _txtYouWon = _stash.FindById<BitmapTextNode>("txtYouWon");
            _btnCollect = _stash.FindById<ButtonNode>("btnCollect");
            // The texts container is found under the bubble and holds the three error dialog nodes
            // looked up later.
            _texts = _bubbleSpeech.FindById<ContainerNode>("texts");
            _txtDialog = _bubbleSpeech.FindById<MultilineBitmapTextNode>("txtDialog");
            // The scene id is "RT_Lucy", while the field is named _rT_Lucy.
            _rT_Lucy = _lucy.FindById<RenderTargetNode>("RT_Lucy");
            _txtCoinsPrize = _rewardType.FindById<BitmapTextNode>("txtCoinsPrize");
            _skusPlace = _rewardType.FindById<ContainerNode>("skusPlace");
            _txtCollect = _btnCollect.FindById<BitmapTextNode>("txtCollect");
            // These three nodes are the source of the fallback dialog strings in the Nodes part of
            // the class.
            _txtDialog_LosingEndError = _texts.FindById<MultilineBitmapTextNode>("txtDialog_LosingEndError");
            _txtDialog_IntroError = _texts.FindById<MultilineBitmapTextNode>("txtDialog_IntroError");
            _txtDialog_EndError = _texts.FindById<MultilineBitmapTextNode>("txtDialog_EndError");
            // The deepest lookup, which needs _rT_Lucy and therefore _lucy.
            _render = _rT_Lucy.FindById<ControlNode>("render");

            // Called after all fields are bound, so the base class sees them already set.
            base.InitializeComponents();
        }
    }
}
