/*
 * Runs the connect step for the Russian social networks. It builds the login popup with its close
 * button shown and hides the OneConnect button when the inherited WithoutOneConnect flag is set.
 * It then hands the popup's social buttons view to a child BoundLoginController and awaits showing
 * the popup with StopToken. The using block disposes the popup once that await ends, which also
 * detaches its click handlers.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Core;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Mobile.Login.Platforms.View;
using BRITEVEX.SocialLogin.API.Command;
using BRITEVEX.SocialLogin.API.Controller;
using BRITEVEX.CommonViews.Popups.Social.Contracts;
using SocialNetwork.API.Controller.Login;
using SocialNetwork.Legacy.GateKeeper;

namespace BRITEVEX.Mobile.Login.Platforms.Controller
{
    public class ConnectToRussianSocialNetworkController : ConnectToSocialNetworkController
    {
        /// <summary>
        /// Replaced each time BindLoginActions runs, so it refers to the controller bound to the
        /// latest popup.
        /// </summary>
        private BoundLoginController _boundLoginController;

        #region Constructors

        public ConnectToRussianSocialNetworkController(UIFactory uiFactory, IControllerFactory controllerContext, IOverlayFactory overlayFactory)
            : base(uiFactory, controllerContext, overlayFactory)
        {
        }
        #endregion

        #region Protected methods

        protected override async Task RunConnectFlow()
        {
            var popup = this.UIFactory.CreateAndInitialize<LoginScreenWithOneConnect>().WithCloseButton();

            if (this.WithoutOneConnect)
            {
                popup.WithoutOneConnect();;
            }

            // Binding comes before the awaited Show, so the child controller is in place while the
            // popup is on screen.
            BindLoginActions(popup);

            using (popup)
            {
                await ViewContext.Show(popup, StopToken);
            }
           
        }

        private void BindLoginActions(LoginScreenWithOneConnect popup)
        {
            // The child shares this controller's view context and receives LoginSource with
            // popup.View, which is the embedded SocialButtonsView and not the popup itself.
            _boundLoginController = this.ControllerContext.CreateEx<BoundLoginController>()
                .WithContext(this.ViewContext)
                .Set(c => c.SetData(LoginSource, popup.View))
                .Build();
            
            AddController(_boundLoginController);
            
        }
        #endregion


    }
}
