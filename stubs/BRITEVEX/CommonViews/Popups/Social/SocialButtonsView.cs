// Stand-in for the framework's social sign-in buttons (BRITEVEX.CommonViews.Popups.Social.SocialButtonsView): a view
// with a button per network (btn_mailru, btn_odnoklassniki, btn_vkontakte), hidden until DefineLoginButtonsForPlatform
// shows this platform's networks; a tap raises the network's event, so a login view or a login binder can start that
// network's login.
using System;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.CommonViews.Popups.Social.Contracts;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups.Social
{
    [SceneResource("LoginScreen/SocialButtons/sceneSocialButtons.object")]
    public class SocialButtonsView : UIControlV3, IConnectToMailruAware, IConnectToOdnoklassnikiAware, IConnectToVkontakteAware
    {
        public SocialButtonsView(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            MailruButton.Clicked += () => ConnectToMailru?.Invoke();
            OdnoklassnikiButton.Clicked += () => ConnectToOdnoklassniki?.Invoke();
            VkontakteButton.Clicked += () => ConnectToVkontakte?.Invoke();
        }

        public event Action ConnectToMailru;

        public event Action ConnectToOdnoklassniki;

        public event Action ConnectToVkontakte;

        public ButtonNode MailruButton { get; private set; }

        public ButtonNode OdnoklassnikiButton { get; private set; }

        public ButtonNode VkontakteButton { get; private set; }

        /// <summary>Shows the buttons of the networks this platform signs in with.</summary>
        public void DefineLoginButtonsForPlatform()
        {
            MailruButton.Visible = true;
            OdnoklassnikiButton.Visible = true;
            VkontakteButton.Visible = true;
        }

        protected override void InitializeComponents()
        {
            MailruButton = _sceneObject.FindById<ButtonNode>("btn_mailru");
            OdnoklassnikiButton = _sceneObject.FindById<ButtonNode>("btn_odnoklassniki");
            VkontakteButton = _sceneObject.FindById<ButtonNode>("btn_vkontakte");
            MailruButton.Visible = false;
            OdnoklassnikiButton.Visible = false;
            VkontakteButton.Visible = false;
            base.InitializeComponents();
        }
    }

    public class SocialButtonsViewModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SocialButtonsView>().ExternallyOwned();
        }
    }
}
