/*
 * Scroll list item with a checkbox for push notifications. SetData ignores its model and sets the
 * checkbox from the app settings value. A click raises ButtonClicked with a PushNotifications
 * action that carries the checkbox's Checked value. Nothing in this class writes the setting back,
 * so the ButtonClicked subscriber decides what to do with the new state.
 */
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using SF.Common.UI.ModelView;
using SF.Common.UI.ModelView.V3;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Views;

namespace BRITEVEX.PlayerProfile.View
{
    [SceneResource("PlayersProfile/Popup/sceneNot.object")]
    public class NotificationsItemScrollView : ScrollItemNode, IDataView<NotificationsViewModel>, IScrollItem, 
        IProfileViewButton<PlayerProfileButtonActionModel>
    {
        // Fields
        private readonly IAppSettings _appSettings;

        // Events
        public event Action<PlayerProfileButtonActionModel> ButtonClicked;

        // Nodes
        public ControlNode _notificationsPanel;
        public ControlNode _notificationsPanelNotificationsPanel;
        public ControlNode _txtNotifications;
        public BitmapTextNode _txtOff;
        public BitmapTextNode _txtOn;
        public CheckBoxNode _notificationsCheckbox;
        public BitmapTextNode _txtTurnNotification;

        // Constructors
        public NotificationsItemScrollView(AbstractNode node, IHierarchicContentManager contentManager, 
            IAppSettings appSettings)
            : base(node, contentManager)
        {
            _appSettings = appSettings;
            // This depends on InitializeComponents having already assigned the checkbox during the
            // base constructor, since nothing else in this class sets it.
            _notificationsCheckbox.Clicked += BtnNotificationsOnClicked;
        }

        // Methods
        public void SetData(NotificationsViewModel model, int tag)
        {
            // NotificationsEnabled is nullable here: null and false both leave the box unchecked,
            // and only true checks it.
            _notificationsCheckbox.Checked = _appSettings.NotificationsEnabled != null && (bool) _appSettings.NotificationsEnabled;
        }

        private void BtnNotificationsOnClicked()
        {
            // Checked is read at the moment of the click, so the action carries whatever state the
            // checkbox reports then.
            ButtonClicked(new PlayerProfileButtonActionModel(PlayerProfileButtonActionType.PushNotifications,
                _notificationsCheckbox.Checked));
        }

        public void NotificationsCheckbox_Up()
        {
            _notificationsCheckbox.PostStateMachineEvent("up");
        }

        protected override void InitializeComponents()
        {
            _notificationsPanel = _sceneObject.FindById<ControlNode>("NotificationsPanel");
            // The inner node has the same id as the outer one. It is searched for inside the outer
            // panel, and the remaining controls are looked up beneath this inner node.
            _notificationsPanelNotificationsPanel = _notificationsPanel.FindById<ControlNode>("NotificationsPanel");
            _txtNotifications = _notificationsPanelNotificationsPanel.FindById<ControlNode>("txtNotifications");
            _txtOff = _notificationsPanelNotificationsPanel.FindById<BitmapTextNode>("txtOff");
            _txtOn = _notificationsPanelNotificationsPanel.FindById<BitmapTextNode>("txtOn");
            _notificationsCheckbox = _notificationsPanelNotificationsPanel.FindById<CheckBoxNode>("NotificationsCheckbox");
            // This is looked up under the text container rather than the panel, so it must come
            // after _txtNotifications is assigned.
            _txtTurnNotification = _txtNotifications.FindById<BitmapTextNode>("txtTurnNotification");
            base.InitializeComponents();
        }
    }
}
