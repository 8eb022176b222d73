/*
 * Wraps the join-request scene as a scroll item with an avatar, a description, a user name and
 * accept and decline buttons. The constructor measures the item once, turns each button click into
 * a ButtonClicked event carrying the matching JoinRequestDecision, and inserts a web image node
 * under the avatar placeholder. The accepted or declined label is driven by posting named events
 * to the acceptedStatus node's state machine, so those names must match the scene file. Callers
 * subscribe to ButtonClicked, fill text and avatar through the setters, and switch the status and
 * button state as the request is answered.
 */
using System;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3.WebImageCachedNode;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Presenters.Presenter;
using Monosyne.Ext;

namespace BRITEVEX.Wall.Main.UI
{
    [SceneResource("Wall/MainVer2/sceneJoinRequestItem.object", ScreenConstructor.ResourceName, ScreenVersion.Unknown)]
    public class WallRequestMessageItem : ScrollItemNode, IWallRequestMessageItem
    {
        /// <summary>
        /// Created in the constructor and added as a child of _avatarPhoto; every avatar load and
        /// clear goes through this node.
        /// </summary>
        private readonly WebImageCachedNode _webImageControl;

        public ControlNode _joinRequestItem;
        public ControlNode _avatarPhoto;
        public LinearLayoutGroupNode _layoutGroup;
        public ButtonNode _acceptBtn;
        public ButtonNode _declineBtn;
        public ControlNode _acceptedStatus;
        public BitmapTextNode _joinRequestTriggerTxt;
        public BitmapTextNode _userNameTxt;
        public BitmapTextNode _txtAccept;
        public BitmapTextNode _txtDecline;
        public BitmapTextNode _txtAccepted;
        public BitmapTextNode _txtDeclined;

        public event Action Disposing = () => {};
        /// <summary>
        /// The no-op default lets the button lambdas raise it even when nobody has subscribed.
        /// </summary>
        public event Action<JoinRequestDecision> ButtonClicked = clicked => {};

        public WallRequestMessageItem(AbstractNode node, IHierarchicContentManager contentManager, WebImageLoader webImageLoader) 
            : base(node, contentManager)
        {
            // The size is taken once from the JoinRequestItem node's bounding rect; ViewItemSize
            // is get-only, so later changes to that node's bounds are not reflected.
            ViewItemSize = new Monosyne.Size(_joinRequestItem.BoundingRect.Width,_joinRequestItem.BoundingRect.Height);
            // Accept maps to Accepted and decline to Rejected, so subscribers receive only the
            // decision, not the button node that fired.
            _acceptBtn.Clicked += () => ButtonClicked(JoinRequestDecision.Accepted);
            _declineBtn.Clicked += () => ButtonClicked(JoinRequestDecision.Rejected);
            _webImageControl = new WebImageCachedNode(_sceneObject.Game, webImageLoader, false);
            _avatarPhoto.AddChild(_webImageControl);
        }

        public void ShowAcceptedState()
        {
            AcceptedStatus_ShowAccepted();
        }

        public void ShowDeclinedState()
        {
            AcceptedStatus_ShowDeclined();
        }

        public void HideAcceptedDeclinedText()
        {
            AcceptedStatus_Hide();
        }

        public void SetRequestDescription(string text)
        {
            _joinRequestTriggerTxt.TextRenderer.Text = text;
        }

        public void SetUserName(string name)
        {
            _userNameTxt.TextRenderer.Text = name;
        }
        
        public void SetUserAvatar(string url)
        {
            // The second argument is a fixed tag string naming this item type; the image arrives
            // asynchronously through the web image node.
            _webImageControl.LoadAsync(url, "WallRequestMessageItem");
        }

        public void ClearUserAvatar()
        {
            // Passing null detaches the sprite reference so the avatar node shows no image.
            _webImageControl.SetSpriteFrameSheetReference(null);
        }

        /// <summary>
        /// Set-only: one value enables or disables both buttons together, and there is no getter to
        /// read the state back.
        /// </summary>
        public bool EnableButtons
        {
            set
            {
                _acceptBtn.Disabled = !value;
                _declineBtn.Disabled = !value;
            }
        }

        /// <summary>
        /// Set-only and independent of EnableButtons, so hiding the buttons leaves their disabled
        /// state as it was.
        /// </summary>
        public bool HideButtons
        {
            set
            {
                _acceptBtn.Hidden = value;
                _declineBtn.Hidden = value;
            }
        }

        public override void Dispose()
        {
            Disposing();
            base.Dispose();
        }

        public Monosyne.Size ViewItemSize { get; }

        /// <summary>
        /// Posts the "up" event straight to the button's state machine, without any pointer input.
        /// </summary>
        public void AcceptBtn_Up()
        {
            _acceptBtn.PostStateMachineEvent("up");
        }
        public void DeclineBtn_Up()
        {
            _declineBtn.PostStateMachineEvent("up");
        }
        /// <summary>
        /// These event names are plain strings that must match the state machine in the scene file;
        /// the compiler cannot check them.
        /// </summary>
        public void AcceptedStatus_Hide()
        {
            _acceptedStatus.PostStateMachineEvent("hide");
        }
        public void AcceptedStatus_ShowAccepted()
        {
            _acceptedStatus.PostStateMachineEvent("showAccepted");
        }
        public void AcceptedStatus_ShowDeclined()
        {
            _acceptedStatus.PostStateMachineEvent("showDeclined");
        }

        protected override void InitializeComponents()
        {
            #pragma warning disable
            // Everything hangs off JoinRequestItem; the two text lines are searched under
            // layoutGroup, and each label under its own button or status node.
            _joinRequestItem = _sceneObject.FindById<ControlNode>("JoinRequestItem");
            _avatarPhoto = _joinRequestItem.FindById<ControlNode>("AvatarPhoto");
            _layoutGroup = _joinRequestItem.FindById<LinearLayoutGroupNode>("layoutGroup");
            _acceptBtn = _joinRequestItem.FindById<ButtonNode>("acceptBtn");
            _declineBtn = _joinRequestItem.FindById<ButtonNode>("declineBtn");
            _acceptedStatus = _joinRequestItem.FindById<ControlNode>("acceptedStatus");
            _joinRequestTriggerTxt = _layoutGroup.FindById<BitmapTextNode>("joinRequestTriggerTxt");
            _userNameTxt = _layoutGroup.FindById<BitmapTextNode>("userNameTxt");
            _txtAccept = _acceptBtn.FindById<BitmapTextNode>("txtAccept");
            _txtDecline = _declineBtn.FindById<BitmapTextNode>("txtDecline");
            _txtAccepted = _acceptedStatus.FindById<BitmapTextNode>("txtAccepted");
            _txtDeclined = _acceptedStatus.FindById<BitmapTextNode>("txtDeclined");
            #pragma warning restore
            
            base.InitializeComponents();
        }
   }
}
