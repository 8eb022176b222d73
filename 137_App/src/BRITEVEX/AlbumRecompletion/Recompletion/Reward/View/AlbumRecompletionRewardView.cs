/*
 * The reward state of the recompletion popup, loaded from its scene resource. It finds its nodes
 * by id, places three web image nodes under the picture, title and reward-title placeholders, and
 * raises CollectClicked when the collect button is pressed. Setting the picture or title URL also
 * moves its control node to a "default" or "dynamic" state, so an empty URL shows the built-in
 * art. The game's frame pulse is exposed for the coin animator.
 */
namespace BRITEVEX.AlbumRecompletion.Recompletion.Reward.View
{
    using System;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.Network;
    using SF.Common.UI;
    using SF.Common.UI.Controls.V3;
    using BRITEVEX.Viper.Extensions;

    /// <summary>
    /// The recompletion popup in its reward state: the dynamic picture and titles, the coins counter and collect.
    /// </summary>
    [SceneResource("SlotoCardsVer2/Popups/Recompletion/sceneReCompletionHavePopup@.object")]
    public class AlbumRecompletionRewardView : PopupV3<Unit>, IAlbumRecompletionRewardView
    {
        /// <summary>
        /// Starts with an empty handler, so raising the event with no subscriber does not throw.
        /// </summary>
        public event Action CollectClicked = () => { };

        private readonly WebImageNode _contentNode;
        private readonly WebImageNode _titleNode;
        private readonly WebImageNode _rewardTitleNode;

        public ButtonNode _collectBtn;
        public BitmapTextNode _collectBtnTxt;
        public BitmapTextNode _coinsRewardTxt;
        public ContainerNode _coinsAnimationContainer;
        public ControlNode _image_PopupHaveWin;
        public ControlNode _title_PopupHave;
        public ContainerNode _dynamic_imageHaveWinPlaceholder;
        public ContainerNode _dynamic_titleHavePlaceholder;
        public ContainerNode _dynamic_rewardTitlePlaceholder;

        public AlbumRecompletionRewardView(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader loader)
            : base(node, contentManager)
        {
            // The constructor body uses fields that only InitializeComponents assigns, so it
            // relies on the base constructor having found the nodes.
            _collectBtn.Clicked += OnCollectClicked;

            // Each web image node is built on the scene's game with the shared loader and added
            // under its placeholder, where it shows the URL set later.
            _contentNode = new WebImageNode(_sceneObject.Game, loader);
            _dynamic_imageHaveWinPlaceholder.AddChild(_contentNode);
            _titleNode = new WebImageNode(_sceneObject.Game, loader);
            _dynamic_titleHavePlaceholder.AddChild(_titleNode);
            _rewardTitleNode = new WebImageNode(_sceneObject.Game, loader);
            _dynamic_rewardTitlePlaceholder.AddChild(_rewardTitleNode);
        }

        public IFramePulse FramePulse => _sceneObject.Game.FramePulse;

        public void UpdateCoinsReward(string rewardStr)
        {
            _coinsRewardTxt.TextLineRenderer.Text = rewardStr;
        }

        public void SetCollectButtonText(string btnText)
        {
            _collectBtnTxt.TextLineRenderer.Text = btnText;
        }

        public ContainerNode GetCoinsAnimationContainerPosition() => _coinsAnimationContainer;

        public void SetCounterSoundActive(bool active)
        {
        }

        public void SetContentUrl(string contentUrl)
        {
            // The state event is posted before the URL is set: a null or empty URL selects
            // "default" and any other selects "dynamic", and the URL is assigned either way.
            _image_PopupHaveWin.PostStateMachineEvent(string.IsNullOrEmpty(contentUrl) ? "default" : "dynamic");
            _contentNode.Url = contentUrl;
        }

        public void SetTitleUrl(string titleUrl)
        {
            _title_PopupHave.PostStateMachineEvent(string.IsNullOrEmpty(titleUrl) ? "default" : "dynamic");
            _titleNode.Url = titleUrl;
        }

        public void SetRewardTitleUrl(string rewardTitleUrl)
        {
            // The reward title has no default/dynamic state switch; only its URL changes.
            _rewardTitleNode.Url = rewardTitleUrl;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from the parent only when disposing from code; the click handler is
                // removed in both cases before the base class disposes.
                this.DetachFromParent();
            }
            _collectBtn.Clicked -= OnCollectClicked;
            base.Dispose(disposing);
        }

        private void OnCollectClicked() => CollectClicked();

        protected override void InitializeComponents()
        {
            _collectBtn = _sceneObject.FindById<ButtonNode>("CollectBtn");
            // The button's label and the two placeholders are searched under their own parent
            // nodes rather than the whole scene, and the base method runs after all the nodes are
            // found.
            _collectBtnTxt = _collectBtn.FindById<BitmapTextNode>("collectBtnTxt");
            _coinsRewardTxt = _sceneObject.FindById<BitmapTextNode>("coinsRewardTxt");
            _coinsAnimationContainer = _sceneObject.FindById<ContainerNode>("coinsAnimationContainer");
            _image_PopupHaveWin = _sceneObject.FindById<ControlNode>("image_PopupHaveWin");
            _title_PopupHave = _sceneObject.FindById<ControlNode>("title_PopupHave");
            _dynamic_imageHaveWinPlaceholder = _image_PopupHaveWin.FindById<ContainerNode>("dynamic_imageHaveWinPlaceholder");
            _dynamic_titleHavePlaceholder = _title_PopupHave.FindById<ContainerNode>("dynamic_titleHavePlaceholder");
            _dynamic_rewardTitlePlaceholder = _sceneObject.FindById<ContainerNode>("dynamic_rewardTitlePlaceholder");
            base.InitializeComponents();
        }
    }
}
