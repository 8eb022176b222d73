/*
 * Defines the login popup that offers OneConnect, Mailru, Odnoklassniki and Vkontakte sign-in plus
 * a close or later choice. It reports the choice both through events and as the popup's
 * LoginPopupResult. The constructor relies on the node fields being filled by the time the base
 * constructor returns, because it wires their clicks right away. It also places a
 * SocialButtonsView in the placeholder node, which supplies the three network clicks. Each click
 * handler raises its event and then closes the popup with the matching result, and Dispose removes
 * every handler the constructor added.
 */
using System;
using System.IO;
using Autofac;
using ContentSystem.Scenes;
using Core;
using SF.Common.UI;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Content;
using Monosyne.Ext;
using OneConnect.Core;
using SF.Common.Core.Settings;
using SF.Common.View;
using BRITEVEX.CommonViews.Popups.Social;
using BRITEVEX.CommonViews.Popups.Social.Contracts;
using BRITEVEX.Contracts.Segments;
using SocialNetwork.Legacy.GateKeeper;
using InvalidOperationException = Monosyne.Core.InvalidOperationException;

namespace BRITEVEX.Mobile.Login.Platforms.View
{
    /// <summary>
    /// The value the popup closes with. The close button, the later button and the back button all
    /// give LoginToStandalone.
    /// </summary>
    public enum LoginPopupResult
    {
        LoginToStandalone,
        LoginToOneConnect,
        LoginToMailru,
        LoginToOdnoklassniki,
        LoginToVkontakte,
    }

    [SceneResource("LoginScreen/OneConnect/sceneConnectSocialPopup@.object")]
    public class LoginScreenWithOneConnect : PopupV3<LoginPopupResult>, IConnectToLoginModeAware, IConnectToLoginModeViewHolder
    {
        /// <summary>
        /// Source of the Mailru, Odnoklassniki and Vkontakte click events. View exposes it so that
        /// BoundLoginController can work with it.
        /// </summary>
        private readonly SocialButtonsView _socialButtonsView;

        #region Nodes

        /// <summary>
        /// Public node fields are assigned by InitializeComponents through id lookups in the scene.
        /// </summary>
        public ButtonNode _oneConnectBtn;
        public ControlNode _connectBtnPlaceholder;
        public ControlNode _states_btnLater;
        public MultilineBitmapTextNode _wrapText;
        public ControlNode _closeBtnStatus;
        public BitmapTextNode _btnEmailPhone;
        public ButtonNode _laterBtn;
        public ButtonNode _closeBtn;
        public BitmapTextNode _btnName;

        #endregion

        /// <summary>
        /// Each event starts with an empty handler, so it can be raised without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event Action StandaloneClicked = () => {};
        public event Action OneConnectClicked = () => {};
        public event Action MailruClicked = () => {};
        public event Action OdnoklassnikiClicked = () => {};
        public event Action VkontakteClicked = () => {};

        #region Constructors

        public LoginScreenWithOneConnect(ContainerNode rootNode, IHierarchicContentManager contentManager, UIFactory uiFactory, IFeaturesFromDynamicConfigProvider clientFeatureProvider)
            : base(rootNode, contentManager)
        {
            _oneConnectBtn.Clicked += OneConnectBtn_Clicked;
            _closeBtn.Clicked += CloseBtn_Clicked;
            // The later button shares the close handler, so both end with LoginToStandalone.
            _laterBtn.Clicked += CloseBtn_Clicked;
            _socialButtonsView = uiFactory.Create<SocialButtonsView>();
            _connectBtnPlaceholder.AddChild(_socialButtonsView);
            _socialButtonsView.DefineLoginButtonsForPlatform();

            _socialButtonsView.ConnectToMailru += MailruBtn_Clicked;
            _socialButtonsView.ConnectToOdnoklassniki += OdnoklassnikiBtn_Clicked;
            _socialButtonsView.ConnectToVkontakte += VkontakteBtn_Clicked;

            // When the dynamic config disables OneConnect, the button is hidden here. If the
            // connect controller calls WithoutOneConnect again, it only clears the same two flags
            // again.
            if (!clientFeatureProvider.IsFeatureEnabled(FeaturesFromDynamicConfig.AvaliabilityForOneConnect))
            {
                this.WithoutOneConnect();
            }
        }

        /// <summary>
        /// Returns the embedded buttons view, not the popup, as the IConnectToLoginModeAware
        /// target.
        /// </summary>
        public IConnectToLoginModeAware View
        {
            get { return _socialButtonsView;}
        }

        #endregion

        #region Public methods

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached only on explicit disposal, such as the using block in the
            // connect controller. When disposing is false, only the base runs.
            if (disposing)
            {
                _socialButtonsView.ConnectToMailru -= MailruBtn_Clicked;
                _socialButtonsView.ConnectToOdnoklassniki -= OdnoklassnikiBtn_Clicked;
                _socialButtonsView.ConnectToVkontakte -= VkontakteBtn_Clicked;

                _oneConnectBtn.Clicked -= OneConnectBtn_Clicked;
                _closeBtn.Clicked -= CloseBtn_Clicked;
                _laterBtn.Clicked -= CloseBtn_Clicked;
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Сделать попап с кнопкой закрытия. Если говорить по бизнес сценариям - 'Выйти из OneConnect'
        /// </summary>
        public LoginScreenWithOneConnect WithCloseButton()
        {
            // Only posts the show event to the close-button status node. The close click handler
            // was already wired in the constructor.
            this.CloseBtnStatus_Show();

            return this;
        }

        /// <summary>
        /// Сделать попап без OneConnect
        /// </summary>
        public LoginScreenWithOneConnect WithoutOneConnect()
        {
            // Both visibility and activity are cleared. The popup is returned so the call can be
            // chained like WithCloseButton.
            _oneConnectBtn.Visible = false;
            _oneConnectBtn.Active = false;

            return this;
        }

        #endregion

        /// <summary>
        /// The event is raised before DoClose, so subscribers run before the popup closes with its
        /// result.
        /// </summary>
        private void OneConnectBtn_Clicked()
        {
            OneConnectClicked();

            this.DoClose(LoginPopupResult.LoginToOneConnect);
        }

        private void MailruBtn_Clicked()
        {
            MailruClicked();

            this.DoClose(LoginPopupResult.LoginToMailru);
        }

        private void OdnoklassnikiBtn_Clicked()
        {
            OdnoklassnikiClicked();

            this.DoClose(LoginPopupResult.LoginToOdnoklassniki);
        }

        private void VkontakteBtn_Clicked()
        {
            VkontakteClicked();

            this.DoClose(LoginPopupResult.LoginToVkontakte);
        }

        private void CloseBtn_Clicked()
        {
            StandaloneClicked();
            this.DoClose(LoginPopupResult.LoginToStandalone);
        }

        /// <summary>
        /// The back button is handled exactly like the close and later buttons.
        /// </summary>
        protected override void OnBackButton()
        {
            StandaloneClicked();
            this.DoClose(LoginPopupResult.LoginToStandalone);
        }

#region Animations and events trigger
		/// <summary>
		/// Each trigger posts one fixed event name to one node's state machine and does nothing
		/// else. Within this class, only CloseBtnStatus_Show is called, from WithCloseButton.
		/// </summary>
		public void OneConnectBtn_NoSoundHover () {
			_oneConnectBtn.PostStateMachineEvent("noSoundHover");
		}

		public void OneConnectBtn_YesSoundHover () {
			_oneConnectBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void OneConnectBtn_Up () {
			_oneConnectBtn.PostStateMachineEvent("up");
		}

		public void States_btnLater_Default () {
			_states_btnLater.PostStateMachineEvent("default");
		}

		public void States_btnLater_Center () {
			_states_btnLater.PostStateMachineEvent("center");
		}

		public void LaterBtn_NoSoundHover () {
			_laterBtn.PostStateMachineEvent("noSoundHover");
		}

		public void LaterBtn_YesSoundHover () {
			_laterBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void LaterBtn_Up () {
			_laterBtn.PostStateMachineEvent("up");
		}

		public void CloseBtnStatus_Hide () {
			_closeBtnStatus.PostStateMachineEvent("hide");
		}

		public void CloseBtnStatus_Show () {
			_closeBtnStatus.PostStateMachineEvent("show");
		}

		public void CloseBtn_NoSoundHover () {
			_closeBtn.PostStateMachineEvent("noSoundHover");
		}

		public void CloseBtn_YesSoundHover () {
			_closeBtn.PostStateMachineEvent("yesSoundHover");
		}

		public void CloseBtn_Up () {
			_closeBtn.PostStateMachineEvent("up");
		}
#endregion

        /// <summary>
        /// The lookups are nested: the email-phone text is found under the OneConnect button, the
        /// later button under its states node, the close button under its status node, and the name
        /// text under the later button. Each parent field must therefore be assigned before its
        /// children are looked up. The base initialization runs only after every field is set.
        /// </summary>
        protected override void InitializeComponents()
		{
			_oneConnectBtn = _sceneObject.FindById<ButtonNode>("OneConnectBtn");
			_connectBtnPlaceholder = _sceneObject.FindById<ControlNode>("ConnectBtnPlaceholder");
			_states_btnLater = _sceneObject.FindById<ControlNode>("states_btnLater");
			_wrapText = _sceneObject.FindById<MultilineBitmapTextNode>("wrapText");
			_closeBtnStatus = _sceneObject.FindById<ControlNode>("closeBtnStatus");
			_btnEmailPhone = _oneConnectBtn.FindById<BitmapTextNode>("BtnEmailPhone");
			_laterBtn = _states_btnLater.FindById<ButtonNode>("LaterBtn");
			_closeBtn = _closeBtnStatus.FindById<ButtonNode>("closeBtn");
			_btnName = _laterBtn.FindById<BitmapTextNode>("BtnName");

			base.InitializeComponents();
		}
    }
}
