using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.Common;
using BRITEVEX.CommonViews.Popups;
using Monosyne.Scene.V3;

namespace BRITEVEX.Mobile.SocialLogin.OneConnect.Controller
{
    /// <summary>
    /// The rest of 080's OneConnectLoginController: the error popup its login strategy shows when the OneConnect sign-in
    /// or the browser fails (the social network problem popup, on the controller's view context).
    /// </summary>
    public abstract partial class OneConnectLoginController
    {
        private Task ShowErrorPopup()
        {
            return this.CreateAndShowPopup<GenericPopupResult, AbstractNode>(_overlayFactory,
                () => _uiFactory.CreateAndInitialize<SocialNetworkProblemPopup>());
        }
    }
}
