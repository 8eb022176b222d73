/*
 * Builds the achieved-chest popup view from a scene resource. InitializeComponents finds the
 * buttons, text nodes, chest holder and sound node by id. The constructor then forwards button
 * clicks to the CloseClicked and RewardClicked events and puts a web image node into the chest
 * holder. A presenter fills the view through the Update methods and drives animation and sound
 * through the state methods, which post named events to node state machines. ClosePopup closes
 * through DoClose with Unit.Nothing, and explicit disposal raises Disposing before the base
 * cleanup runs.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Chests.Progression.UI
{
    /// <summary>
    /// The scene resource named here supplies every node that InitializeComponents looks up by id.
    /// </summary>
    [SceneResource("Clans/EligibilityPopup/sceneClanChestAchievedPopup@.object", ScreenConstructor.Container)]
    public class ClanChestAchievedPopup : PopupV3<Unit>, IClanChestAchievedPopup, IPresenterView
    {
        /// <summary>
        /// This node is created in code, not found in the scene. The picture it shows comes from
        /// the URL passed to UpdateChestImageUrl.
        /// </summary>
        private readonly WebImageNode _chestImageNode;
        public ButtonNode _rewardBtn;
        public ButtonNode _closeBtn;
        public ContainerNode _chestsHolder;
        public BitmapTextNode _headerTxt;
        public BitmapTextNode _headerTitleTxt;
        public ControlNode _bgSound;
        public BitmapTextNode _txtSeeRewards;

        /// <summary>
        /// The empty default handler lets the event be raised without a null check; the click
        /// events below follow the same pattern.
        /// </summary>
        public event Action Disposing = () => { };

        public event Action CloseClicked = () => { };
        public event Action RewardClicked = () => { };

        public ClanChestAchievedPopup(ContainerNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) : base(node, contentManager)
        {
            // The constructor body dereferences the looked-up nodes, so they must already be
            // assigned when it runs. The lambdas read the event at click time, so handlers added
            // later by the presenter still fire.
            _rewardBtn.Clicked += () => RewardClicked();
            _closeBtn.Clicked += () => CloseClicked();
            _chestImageNode = new WebImageNode(Game, webImageLoader);
            _chestsHolder.AddChild(_chestImageNode);
        }

        public void ClosePopup()
        {
            DoClose(Unit.Nothing);
        }

        public void UpdateTitle(string text)
        {
            _headerTitleTxt.ChangeText(text);
        }

        public void UpdateDescription(string text)
        {
            _headerTxt.ChangeText(text);
        }

        public void UpdateChestImageUrl(string url) => _chestImageNode.Url = url;

        protected override void Dispose(bool disposing)
        {
            // Disposing is raised only on explicit disposal, before base.Dispose, so listeners
            // still see the view before its base cleanup.
            if (disposing)
                Disposing();

            base.Dispose(disposing);
        }

        #region States

        /// <summary>
        /// Each state method posts one fixed event name to a node's state machine. The names are
        /// the events that the scene's state machines receive.
        /// </summary>
        public void RewardBtn_Hide() => _rewardBtn.PostStateMachineEvent("hide");
        public void RewardBtn_Intro() => _rewardBtn.PostStateMachineEvent("intro");
        public void RewardBtn_Up() => _rewardBtn.PostStateMachineEvent("up");

        public void CloseBtn_Hide() => _closeBtn.PostStateMachineEvent("hide");
        public void CloseBtn_Intro() => _closeBtn.PostStateMachineEvent("intro");
        public void CloseBtn_Up() => _closeBtn.PostStateMachineEvent("up");

        public void BgSound_Play() => _bgSound.PostStateMachineEvent("play");

        public void BgSound_Off() => _bgSound.PostStateMachineEvent("off");

        #endregion

        protected override void InitializeComponents()
        {
            _rewardBtn = _sceneObject.FindById<ButtonNode>("rewardBtn");
            _closeBtn = _sceneObject.FindById<ButtonNode>("closeBtn");
            _chestsHolder = _sceneObject.FindById<ContainerNode>("chestsHolder");
            _headerTxt = _sceneObject.FindById<BitmapTextNode>("headerTxt");
            _headerTitleTxt = _sceneObject.FindById<BitmapTextNode>("headerTitleTxt");
            _bgSound = _sceneObject.FindById<ControlNode>("bgSound");
            // This node is searched under the reward button, not the scene root, so _rewardBtn
            // must be assigned first.
            _txtSeeRewards = _rewardBtn.FindById<BitmapTextNode>("txtSeeRewards");
            base.InitializeComponents();
        }
    }
}
