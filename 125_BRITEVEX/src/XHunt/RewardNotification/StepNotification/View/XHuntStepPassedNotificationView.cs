/*
 * Popup view for the step-passed notification, bound to a scene resource. SetData fills the
 * trigger text, the step count and a freshly built web image node for the icon. ShowFlow plays the
 * "show" then "hide" state machine events in order. The notification button's click is re-raised
 * as the view's Clicked event. Scene nodes are looked up by id in InitializeComponents before the
 * base initialization runs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.XHunt.RewardNotification.StepNotification.View.Data;

namespace BRITEVEX.XHunt.RewardNotification.StepNotification.View
{
    [SceneResource("XHunt/Notification/screenNode.sceneXHuntNotification@.object", ScreenConstructor.CreateScreen, SceneVersion.V2)]
    public class XHuntStepPassedNotificationView : PopupV3<Unit>, IXHuntStepPassedNotificationView
    {
        private readonly IWebImageLoader _imageLoader;
        
        /// <summary>
        /// Starting with an empty delegate lets Clicked be raised without a null check even when no
        /// handler is attached.
        /// </summary>
        public event Action Clicked = () => { };
        
        public XHuntStepPassedNotificationView(ContainerNode node, IHierarchicContentManager contentManager, IWebImageLoader imageLoader)
            : base(node, contentManager)
        {
            _imageLoader = imageLoader;
            // This uses _notificationBtn in the constructor, so the base constructor must have
            // already run InitializeComponents, which assigns that field.
            _notificationBtn.Clicked += OnClicked;
        }

        private void OnClicked()
        {
            Clicked();
        }

        public void SetData(XHuntNotificationViewData data)
        {
            _txtContent1.TextLineRenderer.Text = data.TriggerName;
            // Old children are removed first, so calling SetData again replaces the icon instead
            // of stacking a second one.
            _huntIconPlaceholder.RemoveAllChildren();
            // The image node loads from the URL through the shared loader, so an icon preloaded by
            // the loading interactor can appear at once.
            var iconNode = new WebImageNode(Game, _imageLoader) {Url = data.HuntIconUrl};
            _huntIconPlaceholder.AddChild(iconNode);
            _xHuntStepCount.TextLineRenderer.Text = data.DeltaSteps;
        }

        public async Task<Unit> ShowFlow(CancellationToken token)
        {
            await _xhuntNotification.PostStateMachineEventAsync("show", token);
            // A cancellation during the show step skips the hide step, leaving the flow
            // unfinished; the presenter's dispose then closes the view.
            if (token.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            // The flow completes only after the hide transition finishes, which is when the
            // presenter completes.
            await _xhuntNotification.PostStateMachineEventAsync("hide", token);
            return Unit.Nothing;
        }

        /// <summary>
        /// These public methods post single state machine events without awaiting; ShowFlow uses
        /// the awaited versions instead.
        /// </summary>
        public void XhuntNotification_Empty()
        {
            _xhuntNotification.PostStateMachineEvent("empty");
        }

        public void XhuntNotification_Show()
        {
            _xhuntNotification.PostStateMachineEvent("show");
        }

        public void XhuntNotification_Hide()
        {
            _xhuntNotification.PostStateMachineEvent("hide");
        }

        public void NotificationBtn_Up()
        {
            _notificationBtn.PostStateMachineEvent("up");
        }

        public void NotificationBtn_Dis()
        {
            _notificationBtn.PostStateMachineEvent("dis");
        }

        /// <summary>
        /// Every lookup goes through _xhuntNotification or one of its children, so the order
        /// matters: a parent node must be found before its children.
        /// </summary>
        protected override void InitializeComponents()
        {
            _xhuntNotification = _sceneObject.FindById<ControlNode>("xhuntNotification");
            _contentContainer = _xhuntNotification.FindById<ContainerNode>("ContentContainer");
            _huntIconPlaceholder = _xhuntNotification.FindById<ContainerNode>("huntIconPlaceholder");
            _xHuntStepCount = _xhuntNotification.FindById<BitmapTextNode>("XHuntStepCount");
            _notificationBtn = _xhuntNotification.FindById<ButtonNode>("NotificationBtn");
            _content1 = _contentContainer.FindById<ContainerNode>("Content1");
            _txtContent1 = _content1.FindById<BitmapTextNode>("txtContent1");
            _txtTitle = _content1.FindById<BitmapTextNode>("txtTitle");
            // The base call comes after the lookups so the nodes are assigned before base
            // initialization runs.
            base.InitializeComponents();
        }

        public ControlNode _xhuntNotification;
        public ContainerNode _contentContainer;
        public ContainerNode _huntIconPlaceholder;
        public BitmapTextNode _xHuntStepCount;
        public ButtonNode _notificationBtn;
        public ContainerNode _content1;
        public BitmapTextNode _txtContent1;
        public BitmapTextNode _txtTitle;
    }
}
